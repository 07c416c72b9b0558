/*
 * Keeps a fixed registry of three IBaseItem sources, built once by the static constructor.
 * GetListElement collects each source's list description under a Root element in registration
 * order. GetDataElement picks a source by title and hands the parameter and amount to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;

namespace PlatformManage.HeadPageMagage
{
    public class HeadPageLib
    {
        static List<IBaseItem> IBaseItemList;
        static HeadPageLib()
        {
            IBaseItemList = new List<IBaseItem>();
            IBaseItemList.Add(new InfoCenterDir());
            IBaseItemList.Add(new MessagesItemObject());
            IBaseItemList.Add(new InfoItemObject());
        }
        public static XElement GetListElement()
        {
            XElement Listxml = new XElement("Root");

            foreach (IBaseItem i in IBaseItemList)
            {
                Listxml.Add(i.GetListDescribe());
            }
            return Listxml;
        }
        public static XElement GetDataElement(string strFuncName, string strParameter, int iShowAmount)
        {
            IBaseItem oItem=null;
            try
            {
                // The title match ignores case and the first match wins. An exception thrown while
                // matching, such as from a null Title, is swallowed and leaves oItem null.
                oItem = IBaseItemList.Where(i => i.Title.Equals(strFuncName, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
            }
            catch
            { }

            // An unknown name gives null rather than an exception, so callers must check the
            // result.
            if (oItem == null)
                return null;

            return oItem.GetDataElement(strParameter, iShowAmount);
        }
    }
}
