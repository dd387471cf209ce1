# Sourced by test.sh and start.sh: installs what is missing from Debian, starts MariaDB (creating the
# database from src/schema.sql when it is not there yet), the mail server and the payment-service
# stand-in on 127.0.0.1 and exports the settings pointing at them.
# What is already running is reused. Logs: .run/mail.log (the e-mailed codes), .run/payment.log.
root=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
run=$root/.run
mkdir -p "$run"
sudo=$([ "$(id -u)" = 0 ] || echo sudo)

missing=
command -v mono >/dev/null || missing="$missing mono-complete"
command -v mariadbd >/dev/null || missing="$missing mariadb-server"
[ -f /usr/lib/python3/dist-packages/aiosmtpd/__init__.py ] || missing="$missing python3-aiosmtpd"
if [ -n "$missing" ]; then
  $sudo apt-get update -qq
  $sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_for() { for _ in $(seq 50); do listening "$1" && return 0; sleep 0.2; done; echo "nothing listens on $1" >&2; return 1; }

listening 3306 || $sudo service mariadb start >/dev/null
wait_for 3306
$sudo mariadb -e "CREATE DATABASE IF NOT EXISTS dravotec CHARACTER SET utf8mb4;
  CREATE USER IF NOT EXISTS 'dravotec'@'localhost' IDENTIFIED BY 'dravotec';
  GRANT ALL ON dravotec.* TO 'dravotec'@'localhost';"
$sudo mariadb dravotec < "$root/src/schema.sql"

listening 2525 || PYTHONUNBUFFERED=1 setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 >>"$run/mail.log" 2>&1 &
listening 8085 || setsid /usr/bin/python3 -u "$root/stubs/payment_service.py" 8085 >>"$run/payment.log" 2>&1 &
wait_for 2525 && wait_for 8085

export DRAVOTEC_DB="Server=127.0.0.1;Port=3306;Database=dravotec;User ID=dravotec;Password=dravotec"
export DRAVOTEC_SMTP=127.0.0.1:2525
export DRAVOTEC_PAYMENT=http://127.0.0.1:8085
export DRAVOTEC_MAIL_LOG=$run/mail.log
export BROWSER=$root/stubs/urlopener/browser.sh
export BROWSER_LOG=$run/browser.log
