/*
 * Yields elements from just one page of a provider sequence, wrapping the requested page number
 * around the page count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using static System.Math;
using System.Runtime.CompilerServices;
using FlightSimInterop;
using System.Collections;
using System.Windows.Forms;

namespace FlightSimInterop
{
    class PagedElementSource : IXmlElementProvider 
    {
        int pageSize;
        int pageIndex;
        int pageCount;
        IEnumerable<IXmlElementProvider> sources;

        public PagedElementSource(int b, int c, int d, IEnumerable<IXmlElementProvider> e)
        {
            pageSize = c;
            pageCount = d;
            sources = e;
            pageIndex = b;
        }

        public PagedElementSource(int b, int c, IEnumerable<IXmlElementProvider> d)
        {
            pageSize = c;
            // Rounded-up division, so seven providers at size three give three pages.
            pageCount = (int)Ceiling(d.Count() / (double)c);
            sources = d;
            pageIndex = b;
        }

        public IEnumerable<XElement> GetElements() {
            // A page size of zero means no paging, and a page count of zero starts at the first
            // provider; otherwise, with three pages of three, index four wraps to page one, which
            // holds providers three to five counting from zero.
            IEnumerable<IXmlElementProvider> pageSources = pageSize == 0
                ? sources
                : sources.Skip((pageCount == 0 ? 0 : pageIndex % pageCount) * pageSize).Take(pageSize);
            foreach (XElement element in pageSources.SelectMany(source => source.GetElements()).Select(item => item)) {
                yield return element;
            }
        }
    }
}
