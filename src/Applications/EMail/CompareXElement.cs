/*
 * Lets collections and Distinct treat XElements as equal when their ID attribute values match,
 * hashing that same value so equal elements always share a hash code.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Linq;

namespace Applications.EMail
{
    public class CompareXElement : IEqualityComparer<XElement>
    {
        #region IEqualityComparer<XElement> 成员
        public bool Equals(XElement x, XElement y)
        {
            return x.Attribute("ID").Value == y.Attribute("ID").Value;
        }
        public int GetHashCode(XElement obj)
        {
            XElement value = obj as XElement;
            return value.Attribute("ID").Value.GetHashCode();
        }
        #endregion
    }
}
