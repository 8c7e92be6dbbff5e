// Stand-in for the grid of the Infragistics.Web.Mvc package, which is not served here. It holds only the
// members that ModelController and ViewModel use, and does the grid's server work for real: it filters,
// sorts, pages and counts the data source as an IQueryable (so LINQ to Entities runs it in SQL) and
// answers with JSON rows. GridHtml renders a model as a plain HTML table; the client widget is not rebuilt.
namespace Infragistics.Web.Mvc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Web;
    using System.Web.Mvc;

    public enum OpType { Local, Remote }

    public enum SortingMode { Single, Multiple }

    public enum SelectionMode { Row, Cell }

    /// <summary>
    /// A grid feature. Inherit makes a remote feature apply to the child bands as well as the root band.
    /// </summary>
    public abstract class GridFeature
    {
        public bool Inherit { get; set; }
    }

    /// <summary>
    /// Remote sorting reads "sort" from the query string: keys separated by commas, each optionally
    /// followed by ":desc" (Single mode takes the first key only).
    /// </summary>
    public class GridSorting : GridFeature
    {
        public OpType Type { get; set; }
        public SortingMode Mode { get; set; }
    }

    /// <summary>
    /// Remote paging reads "pageIndex" (from 0) and "pageSize" from the query string.
    /// </summary>
    public class GridPaging : GridFeature
    {
        public GridPaging()
        {
            PageSize = 10;
        }

        public OpType Type { get; set; }
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Selection happens on the client; the server keeps the setting only.
    /// </summary>
    public class GridSelection : GridFeature
    {
        public SelectionMode Mode { get; set; }
    }

    public class GridColumn
    {
        public GridColumn(string headerText, string key, string dataType, string width)
        {
            HeaderText = headerText;
            Key = key;
            DataType = dataType;
            Width = width;
        }

        public string HeaderText { get; set; }
        public string Key { get; set; }
        public string DataType { get; set; }
        public string Width { get; set; }
    }

    /// <summary>
    /// A band of the grid. A child band's Key names the collection property of the parent row type that
    /// holds its rows, and ForeignKey the property of its rows that holds the parent row's key.
    /// </summary>
    public class GridColumnLayoutModel
    {
        public GridColumnLayoutModel()
        {
            Columns = new List<GridColumn>();
            ColumnLayouts = new List<GridColumnLayoutModel>();
        }

        public string Key { get; set; }
        public string PrimaryKey { get; set; }
        public string ForeignKey { get; set; }
        public string Caption { get; set; }
        public string DataSourceUrl { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool AutoGenerateLayouts { get; set; }
        public List<GridColumn> Columns { get; set; }
        public List<GridColumnLayoutModel> ColumnLayouts { get; private set; }
    }

    /// <summary>
    /// The root band, its data source and features. GetData answers
    /// { "Records": [ { column: value, ..., childBandKey: [ ... ] } ], "TotalRecordsCount": n }.
    /// </summary>
    public class GridModel : GridColumnLayoutModel
    {
        public GridModel()
        {
            Features = new List<GridFeature>();
        }

        public IEnumerable DataSource { get; set; }
        public bool LoadOnDemand { get; set; }
        public List<GridFeature> Features { get; private set; }

        public JsonResult GetData()
        {
            return GetData(null, null);
        }

        /// <summary>
        /// The rows of the band whose Key is layout, narrowed to those whose ForeignKey equals path (the
        /// expanded parent row's key); without a layout, the root band's rows.
        /// </summary>
        public JsonResult GetData(string path, string layout)
        {
            int total;
            List<Dictionary<string, object>> records = Read(path, layout, out total);
            return new JsonResult
            {
                Data = new { Records = records, TotalRecordsCount = total },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        internal static NameValueCollection Query
        {
            get { return HttpContext.Current == null ? new NameValueCollection() : HttpContext.Current.Request.QueryString; }
        }

        /// <summary>
        /// The data source as a query, so that LINQ to Entities runs the filters, sorting and paging in SQL.
        /// </summary>
        internal IQueryable Source
        {
            get { return DataSource as IQueryable ?? DataSource.AsQueryable(); }
        }

        /// <summary>
        /// The query string's pageSize, else the paging feature's.
        /// </summary>
        internal static int PageSize(GridPaging paging)
        {
            return Query["pageSize"] == null ? paging.PageSize : int.Parse(Query["pageSize"], CultureInfo.InvariantCulture);
        }

        internal List<Dictionary<string, object>> Read(string path, string layout, out int total)
        {
            IQueryable source = Source;
            GridColumnLayoutModel band = this;
            if (layout != null)
            {
                List<KeyValuePair<GridColumnLayoutModel, Type>> chain = Find(this, source.ElementType, layout);
                if (chain == null)
                {
                    throw new ArgumentException("No band has the key " + layout + ".", "layout");
                }
                band = chain[chain.Count - 1].Key;
                if (chain[chain.Count - 1].Value != null)
                {
                    source = Children(source, chain, path);
                }
                else if (band.ForeignKey != null && path != null)
                {
                    source = WhereEquals(source, band.ForeignKey, path);
                }
            }
            return Rows(source, band, band == this, out total);
        }

        /// <summary>
        /// The bands from the parent band's children down to the band whose Key is key, each with its row
        /// type (null where the data source's rows do not hold that band's rows).
        /// </summary>
        private static List<KeyValuePair<GridColumnLayoutModel, Type>> Find(GridColumnLayoutModel parent, Type rowType, string key)
        {
            foreach (KeyValuePair<GridColumnLayoutModel, Type> band in Bands(parent, rowType))
            {
                List<KeyValuePair<GridColumnLayoutModel, Type>> chain = band.Key.Key == key ? new List<KeyValuePair<GridColumnLayoutModel, Type>>() : Find(band.Key, band.Value, key);
                if (chain != null)
                {
                    chain.Insert(0, band);
                    return chain;
                }
            }
            return null;
        }

        /// <summary>
        /// The rows of the last band of chain taken from the nested collections of the source's rows: level by
        /// level each band's collection, at the last level only that of the parent row whose key equals path.
        /// </summary>
        private IQueryable Children(IQueryable source, List<KeyValuePair<GridColumnLayoutModel, Type>> chain, string path)
        {
            GridColumnLayoutModel parent = this;
            for (int level = 0; level < chain.Count; level++)
            {
                if (level == chain.Count - 1 && path != null)
                {
                    source = WhereEquals(source, KeyOf(parent, source.ElementType), path);
                }
                PropertyInfo collection = source.ElementType.GetProperty(chain[level].Key.Key);
                IList rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(chain[level].Value));
                foreach (object row in source)
                {
                    foreach (object child in (IEnumerable)collection.GetValue(row, null) ?? new object[0])
                    {
                        rows.Add(child);
                    }
                }
                source = rows.AsQueryable();
                parent = chain[level].Key;
            }
            return source;
        }

        /// <summary>
        /// The property that identifies a band's rows: its PrimaryKey or, where none is set, its first column.
        /// </summary>
        internal static string KeyOf(GridColumnLayoutModel band, Type rowType)
        {
            return band.PrimaryKey ?? ColumnKeys(band, rowType).FirstOrDefault();
        }

        /// <summary>
        /// The child bands of a band with the row type of each: the defined ColumnLayouts or, with
        /// AutoGenerateLayouts and none defined, one band per collection property of the row type.
        /// </summary>
        internal static IEnumerable<KeyValuePair<GridColumnLayoutModel, Type>> Bands(GridColumnLayoutModel band, Type rowType)
        {
            if (band.ColumnLayouts.Count > 0 || !band.AutoGenerateLayouts)
            {
                return band.ColumnLayouts.Select(child => new KeyValuePair<GridColumnLayoutModel, Type>(child, ElementType(rowType, child.Key)));
            }
            return Properties(rowType).Where(p => IsCollection(p.PropertyType)).Select(p => new KeyValuePair<GridColumnLayoutModel, Type>(
                new GridColumnLayoutModel { Key = p.Name, Caption = p.Name, AutoGenerateColumns = true, AutoGenerateLayouts = true },
                ElementType(rowType, p.Name)));
        }

        private static Type ElementType(Type rowType, string property)
        {
            PropertyInfo collection = rowType == null ? null : rowType.GetProperty(property);
            if (collection == null)
            {
                return null;
            }
            Type enumerable = collection.PropertyType.GetInterfaces().Concat(new[] { collection.PropertyType })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable == null ? null : enumerable.GetGenericArguments()[0];
        }

        internal static IEnumerable<PropertyInfo> Properties(Type rowType)
        {
            return rowType == null ? Enumerable.Empty<PropertyInfo>() : rowType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
        }

        internal static bool IsCollection(Type type)
        {
            return type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
        }

        internal static IEnumerable<string> ColumnKeys(GridColumnLayoutModel band, Type rowType)
        {
            if (band.AutoGenerateColumns || band.Columns.Count == 0)
            {
                return Properties(rowType).Where(p => !IsCollection(p.PropertyType)).Select(p => p.Name);
            }
            return band.Columns.Select(c => c.Key);
        }

        private static IQueryable WhereEquals(IQueryable source, string property, string value)
        {
            ParameterExpression row = Expression.Parameter(source.ElementType, "row");
            MemberExpression member = Expression.Property(row, property);
            Type type = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
            Expression equal = Expression.Equal(member, Expression.Constant(Convert.ChangeType(value, type, CultureInfo.InvariantCulture), member.Type));
            return Call(source, "Where", null, Expression.Lambda(equal, row));
        }

        private static IQueryable Call(IQueryable source, string method, Type keyType, Expression argument)
        {
            Type[] types = keyType == null ? new[] { source.ElementType } : new[] { source.ElementType, keyType };
            Expression call = Expression.Call(typeof(Queryable), method, types, source.Expression, argument is LambdaExpression ? Expression.Quote(argument) : argument);
            return source.Provider.CreateQuery(call);
        }

        private T Feature<T>(bool root) where T : GridFeature
        {
            return Features.OfType<T>().FirstOrDefault(f => root || f.Inherit);
        }

        /// <summary>
        /// Applies the band's remote sorting and paging from the query string, counts the rows before
        /// paging and reads them, with the child bands' rows nested unless LoadOnDemand is set.
        /// </summary>
        private List<Dictionary<string, object>> Rows(IQueryable source, GridColumnLayoutModel band, bool root, out int total)
        {
            NameValueCollection query = Query;
            GridSorting sorting = Feature<GridSorting>(root);
            if (sorting != null && sorting.Type == OpType.Remote && !string.IsNullOrEmpty(query["sort"]))
            {
                string[] keys = query["sort"].Split(',');
                for (int i = 0; i < (sorting.Mode == SortingMode.Multiple ? keys.Length : 1); i++)
                {
                    string[] parts = keys[i].Split(':');
                    bool descending = parts.Length > 1 && parts[1] == "desc";
                    ParameterExpression row = Expression.Parameter(source.ElementType, "row");
                    MemberExpression key = Expression.Property(row, parts[0]);
                    string method = (i == 0 ? "OrderBy" : "ThenBy") + (descending ? "Descending" : "");
                    source = Call(source, method, key.Type, Expression.Lambda(key, row));
                }
            }
            GridPaging paging = Feature<GridPaging>(root);
            total = -1;
            if (paging != null && paging.Type == OpType.Remote)
            {
                total = source.Provider.Execute<int>(Expression.Call(typeof(Queryable), "Count", new[] { source.ElementType }, source.Expression));
                int size = PageSize(paging);
                int index = query["pageIndex"] == null ? 0 : int.Parse(query["pageIndex"], CultureInfo.InvariantCulture);
                source = Call(source, "Skip", null, Expression.Constant(index * size));
                source = Call(source, "Take", null, Expression.Constant(size));
            }
            Type rowType = source.ElementType;
            List<string> columns = ColumnKeys(band, rowType).ToList();
            List<KeyValuePair<GridColumnLayoutModel, Type>> children = LoadOnDemand ? null : Bands(band, rowType).ToList();
            List<Dictionary<string, object>> records = new List<Dictionary<string, object>>();
            foreach (object item in source)
            {
                Dictionary<string, object> record = columns.ToDictionary(c => c, c => rowType.GetProperty(c).GetValue(item, null));
                foreach (KeyValuePair<GridColumnLayoutModel, Type> child in children ?? Enumerable.Empty<KeyValuePair<GridColumnLayoutModel, Type>>())
                {
                    IEnumerable nested = (IEnumerable)rowType.GetProperty(child.Key.Key).GetValue(item, null) ?? new object[0];
                    int count;
                    record[child.Key.Key] = Rows(nested.AsQueryable(), child.Key, false, out count);
                }
                records.Add(record);
            }
            if (total < 0)
            {
                total = records.Count;
            }
            return records;
        }
    }
}
