#!/usr/bin/env python3
"""Stand-in for the online payment service (billing is not rebuilt): an HTTP server on 127.0.0.1.

POST /Merchant/Indexjson.aspx takes the order form (MerchantLogin, OutSum, InvId, SignatureValue,
Receipt, ...), prints it and answers {"invoiceID": "<new id>"}.
GET /Merchant/WebService/Service.asmx/OpStateExt?MerchantLogin=&InvoiceID=&Signature= answers the
state of an order it received: always 5, not paid (Result Code 3 for an InvId it never received).
Usage: payment_service.py PORT
"""
import json
import sys
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

REQUIRED = ('MerchantLogin', 'OutSum', 'InvId', 'SignatureValue')
orders = set()


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, content_type, body):
        data = body.encode()
        self.send_response(status)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        if urlsplit(self.path).path != '/Merchant/Indexjson.aspx':
            return self.answer(404, 'text/plain', 'not found')
        form = parse_qs(self.rfile.read(int(self.headers.get('Content-Length', 0))).decode())
        print('order received: ' + json.dumps({k: v[0] for k, v in form.items()}, ensure_ascii=False), flush=True)
        if any(k not in form for k in REQUIRED):
            return self.answer(400, 'application/json', json.dumps({'error': 'missing fields'}))
        orders.add(form['InvId'][0])
        self.answer(200, 'application/json', json.dumps({'invoiceID': str(uuid.uuid4())}))

    def do_GET(self):
        url = urlsplit(self.path)
        if url.path != '/Merchant/WebService/Service.asmx/OpStateExt':
            return self.answer(404, 'text/plain', 'not found')
        invoice = parse_qs(url.query).get('InvoiceID', [''])[0]
        result, state = ('0', '<State><Code>5</Code></State>') if invoice in orders else ('3', '')
        self.answer(200, 'text/xml', '<?xml version="1.0" encoding="utf-8"?><OperationStateResponse>'
                    f'<Result><Code>{result}</Code></Result>{state}</OperationStateResponse>')


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
