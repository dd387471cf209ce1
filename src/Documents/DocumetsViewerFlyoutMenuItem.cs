/*
 * Holds a menu entry's id, title and a type, which defaults to this class itself.
 */
using System;

namespace DravoTec.Documents
{
    public class DocumetsViewerFlyoutMenuItem
    {
        public DocumetsViewerFlyoutMenuItem()
        {
            TargetType = typeof(DocumetsViewerFlyoutMenuItem);
        }

        public int Id { get; set; }
        public string Title { get; set; }

        public Type TargetType { get; set; }
    }
}
