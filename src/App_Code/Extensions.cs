/*
 * Static extension helpers in one class. A directory copy rebuilds each file's subfolder under a
 * destination by swapping the source root prefix with a regular expression. Reflection helpers
 * create an object from a type-name string or read a named property. Two IQueryable helpers build
 * expression trees at run time, so a query can be sorted by, or LIKE-filtered on, a property given
 * by its name. The query helpers only compose expressions, and the provider runs them when the
 * result is enumerated.
 */
using System;
using System.Linq;

public static class Extensions
{
    /// <summary>
    /// 复制一个目录的所有文件和子目录到一个目的地
    /// </summary>
    /// <param name="tmpDirectoryInfo">源目录</param>
    /// <param name="destDirectoryName">目的地</param>
    public static void CopyTo(this System.IO.DirectoryInfo tmpDirectoryInfo, string destDirectoryName)
    {
        // Passes overwrite as false, so a file that already exists at the target makes
        // FileInfo.CopyTo throw.
        tmpDirectoryInfo.CopyTo(destDirectoryName, false);
    }

    /// <summary>
    /// 复制一个目录的所有文件和子目录到一个目的地
    /// </summary>
    /// <param name="tmpDirectoryInfo">源目录</param>
    /// <param name="destDirectoryName">目的地</param>
    /// <param name="overwrite">如果有重名,是否覆盖，ture则覆盖，否则不覆盖，并且报错</param>
    public static void CopyTo(this System.IO.DirectoryInfo tmpDirectoryInfo, string destDirectoryName, bool overwrite)
    {
        // Adds a trailing slash because the source prefix matched below also ends in one, so
        // "D:/out" becomes "D:/out/".
        destDirectoryName = destDirectoryName.EndsWith("/") ? destDirectoryName : destDirectoryName + "/";
        //创建源目录中的所有文件的副本目录
        System.IO.FileInfo tmpFileInfo;
        string tmpFileDirectory, destFileDirectory;
        // Only files are enumerated, across every subfolder, so a source folder with no files
        // anywhere beneath it is not recreated.
        foreach (System.IO.FileInfo fileInfo in tmpDirectoryInfo.GetFiles("*", System.IO.SearchOption.AllDirectories))
        {
            tmpFileInfo = fileInfo;
            // Converts the source root to forward slashes with exactly one trailing slash, then
            // escapes it so that dots or brackets in the path match literally.
            tmpFileDirectory = System.Text.RegularExpressions.Regex.Escape(tmpDirectoryInfo.FullName.Replace(System.IO.Path.DirectorySeparatorChar, '/').TrimEnd('/') + "/");
            // Maps the file's folder into the destination. For source C:\src and a file in
            // C:\src\a\b, "C:/src/a/b/" has "C:/src/" replaced case-insensitively by "D:/out/",
            // giving "D:/out/a/b/".
            destFileDirectory = System.Text.RegularExpressions.Regex.Replace(tmpFileInfo.DirectoryName.Replace(System.IO.Path.DirectorySeparatorChar, '/') + "/", tmpFileDirectory, destDirectoryName, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            // Creates any missing intermediate folders and does nothing when the folder already
            // exists.
            System.IO.Directory.CreateDirectory(destFileDirectory);
            tmpFileInfo.CopyTo(destFileDirectory + "/" + tmpFileInfo.Name, overwrite);
        }
    }

    /// <summary>
    /// 通过字符串命名空间+类名创建一个指定的对象的实例
    /// </summary>
    /// <param name="tmpTypeName">命名空间+类名的字符串</param>
    /// <param name="args">构造函数的参数</param>
    /// <returns>执行完毕的返回的类型，如果失败就返回Null</returns>
    public static object CreateTypeInstance(this string tmpTypeName, object[] args)
    {
        // With throwOnError false, an unknown name yields null instead of an exception. A name
        // that is not assembly-qualified is searched only in the calling assembly and mscorlib.
        System.Type tmpType = System.Type.GetType(tmpTypeName, false);
        if (tmpType == null) return null;
        object tmpObj = null;
        try
        {
            // Activator picks the constructor that matches args. Any failure, such as no matching
            // constructor or a constructor that throws, is swallowed and null is returned.
            tmpObj = Activator.CreateInstance(tmpType, args);
        }
        catch { }
        return tmpObj;
    }

    /// <summary>
    /// 通过字符串命名空间+类名创建一个指定的对象的实例
    /// </summary>
    /// <param name="tmpTypeName">命名空间+类名的字符串</param>
    /// <returns>执行完毕的返回的类型，如果失败就返回Null</returns>
    public static object CreateTypeInstance(this string tmpTypeName)
    {
        // An empty argument array selects the public parameterless constructor.
        return tmpTypeName.CreateTypeInstance(new object[] { });
    }

    /// <summary>
    /// 获得对象的属性值
    /// </summary>
    /// <typeparam name="T">返回的类型</typeparam>
    /// <param name="obj">对象</param>
    /// <param name="property">属性名字</param>
    /// <returns>属性里面的值</returns>
    public static T GetPropertyValue<T>(this object obj, string property)
    {
        System.Type type = obj.GetType();
        // GetProperty finds only a public property with the exact name. The value is cast straight
        // to T, so a boxed int read as long throws InvalidCastException.
        System.Reflection.PropertyInfo p = type.GetProperty(property);
        return (T)p.GetValue(obj, null);
    }

    /// <summary>
    /// 将IQueryable的数据源按照指定的属性进行排序
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">IQueryable的数据源</param>
    /// <param name="propertyName">指定排序的属性名</param>
    /// <param name="asc">是否是正序</param>
    /// <returns></returns>
    public static IQueryable<T> OrderBy<T>(this IQueryable<T> source, string propertyName, bool asc)
    {
        Type t = typeof(T);
        string methodName = asc ? "OrderBy" : "OrderByDescending";
        System.Reflection.PropertyInfo property = t.GetProperty(propertyName);
        // Builds the key selector p => p.Property, which needs a public property of that name on
        // T.
        System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(t, "p");
        System.Linq.Expressions.MemberExpression memberAccess = System.Linq.Expressions.Expression.MakeMemberAccess(parameter, property);
        System.Linq.Expressions.LambdaExpression orderByExpression = System.Linq.Expressions.Expression.Lambda(memberAccess, parameter);
        // Calls Queryable.OrderBy or OrderByDescending with type arguments T and the property
        // type, quoting the lambda so the provider receives it as an expression. For CJ_Cars,
        // "CarID" with asc false yields source.OrderByDescending(p => p.CarID).
        System.Linq.Expressions.MethodCallExpression resultExpression =
            System.Linq.Expressions.Expression.Call(typeof(Queryable), methodName, new Type[] { t, property.PropertyType },
            source.Expression, System.Linq.Expressions.Expression.Quote(orderByExpression));
        return source.Provider.CreateQuery<T>(resultExpression);
    }

    /// <summary>
    /// 将IQueryable的数据源按照属性模糊查询
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="source">IQueryable的数据源</param>
    /// <param name="propertyName">指定查询的属性名</param>
    /// <param name="keyword">指定的关键字</param>
    /// <returns></returns>
    public static IQueryable<T> Like<T>(this IQueryable<T> source, string propertyName, string keyword)
    {
        Type t = typeof(T);
        System.Reflection.PropertyInfo property = t.GetProperty(propertyName);
        System.Linq.Expressions.ParameterExpression parameter = System.Linq.Expressions.Expression.Parameter(t, "p");
        System.Linq.Expressions.MemberExpression memberAccess = System.Linq.Expressions.Expression.MakeMemberAccess(parameter, property);
        // Wraps the keyword in percent signs for a contains match, so "AB" becomes the pattern
        // "%AB%".
        System.Linq.Expressions.ConstantExpression Keyword = System.Linq.Expressions.Expression.Constant("%" + keyword + "%", typeof(string));

        // SqlMethods.Like belongs to LINQ to SQL, so the filter can only be translated when source
        // is a LINQ to SQL query. The property must be a string for the call to be built.
        System.Reflection.MethodInfo _Methodlike = typeof(System.Data.Linq.SqlClient.SqlMethods).GetMethod("Like", new Type[] { typeof(String), typeof(String) });
        System.Linq.Expressions.MethodCallExpression _like = System.Linq.Expressions.Expression.Call(null, _Methodlike, memberAccess, Keyword);
        System.Linq.Expressions.Expression<Func<T, Boolean>> lambda = System.Linq.Expressions.Expression.Lambda<Func<T, Boolean>>(_like, parameter);
        return source.Where(lambda);
    }
}
