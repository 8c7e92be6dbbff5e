// Part of the Infragistics.Web.Mvc stand-in: a plain HTML rendering of a GridModel for the views, in place
// of the client-side grid widget. Sorting, paging and child bands are links to the grid's data requests.
namespace Infragistics.Web.Mvc
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Mvc;

    public static class GridHtml
    {
        /// <summary>
        /// The caption, a header row of the root band's columns, the root rows of the requested page and,
        /// in each row, a load-on-demand link per child band.
        /// </summary>
        public static MvcHtmlString Grid(this HtmlHelper html, GridModel grid)
        {
            int total;
            List<Dictionary<string, object>> records = grid.Read(null, null, out total);
            Type rowType = grid.Source.ElementType;
            List<GridColumnLayoutModel> bands = GridModel.Bands(grid, rowType).Select(b => b.Key).ToList();
            Dictionary<string, string> headers = grid.Columns.ToDictionary(c => c.Key, c => c.HeaderText);
            // Only a remote sorting feature turns the headers into links; local sorting and the
            // selection feature render nothing here, whereas the Infragistics grid widget sorts
            // and selects rows on the client.
            bool sorting = grid.Features.OfType<GridSorting>().Any(f => f.Type == OpType.Remote);
            StringBuilder text = new StringBuilder("<table class=\"grid\"><caption>");
            text.Append(Encode(grid.Caption ?? grid.Key ?? rowType.Name)).Append("</caption><thead><tr>");
            foreach (string key in GridModel.ColumnKeys(grid, rowType))
            {
                string header = Encode(headers.ContainsKey(key) ? headers[key] : key);
                text.Append("<th>").Append(sorting ? Link(grid.DataSourceUrl, "sort=" + key, header) : header).Append("</th>");
            }
            foreach (GridColumnLayoutModel band in bands)
            {
                text.Append("<th>").Append(Encode(band.Caption ?? band.Key)).Append("</th>");
            }
            text.Append("</tr></thead><tbody>");
            string primaryKey = GridModel.KeyOf(grid, rowType);
            foreach (Dictionary<string, object> record in records)
            {
                text.Append("<tr>");
                foreach (object value in record.Values)
                {
                    text.Append("<td>").Append(Encode(Format(value))).Append("</td>");
                }
                object parent = primaryKey != null && record.ContainsKey(primaryKey) ? record[primaryKey] : null;
                foreach (GridColumnLayoutModel band in bands)
                {
                    string query = "path=" + HttpUtility.UrlEncode(Format(parent)) + "&layout=" + HttpUtility.UrlEncode(band.Key);
                    text.Append("<td>").Append(Link(band.DataSourceUrl ?? grid.DataSourceUrl, query, Encode(band.Caption ?? band.Key))).Append("</td>");
                }
                text.Append("</tr>");
            }
            text.Append("</tbody></table>");
            // Only remote paging gives page links; with local paging every row that Read returns
            // lands in one table, where the widget would page those rows on the client.
            GridPaging paging = grid.Features.OfType<GridPaging>().FirstOrDefault(f => f.Type == OpType.Remote);
            if (paging != null)
            {
                int size = GridModel.PageSize(paging);
                int pages = (total + size - 1) / size;
                text.Append("<p class=\"pages\">").Append(total).Append(" rows, pages:");
                for (int page = 0; page < pages; page++)
                {
                    text.Append(' ').Append(Link(grid.DataSourceUrl, "pageIndex=" + page + "&pageSize=" + size, (page + 1).ToString(CultureInfo.InvariantCulture)));
                }
                text.Append("</p>");
            }
            return MvcHtmlString.Create(text.ToString());
        }

        private static string Link(string url, string query, string text)
        {
            return "<a href=\"" + Encode(url + (url.Contains("?") ? "&" : "?") + query) + "\">" + text + "</a>";
        }

        private static string Encode(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }

        /// <summary>
        /// Dates as yyyy-MM-dd, a nested object (a scrum's meeting) as its properties.
        /// </summary>
        private static string Format(object value)
        {
            if (value == null || value is string || value is ValueType)
            {
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            return string.Join(", ", GridModel.Properties(value.GetType()).Select(p => p.Name + ": " + Format(p.GetValue(value, null))));
        }
    }
}
