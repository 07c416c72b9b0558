/*
 * Defines a contract for items that supply a title and build XML: a data element from a parameter
 * and an amount, and a list description element.
 */
using System.Xml.Linq; 
namespace PlatformManage.HeadPageMagage
{
    public interface IBaseItem
    {  
        string Title { get; }
        /// <param name="parameter">参数</param>
        /// <param name="amount">数量</param>
        XElement GetDataElement(string parameter, int amount);
        XElement GetListDescribe();
    }
}
