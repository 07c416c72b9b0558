/*
 * Holds one form control's settings as four separate string properties, each a plain read/write
 * wrapper over its own private field with no validation or conversion, so every value stays null
 * until assigned.
 */
using System;
/// <summary>
/// JALSALIAFlowControl 表单控件属性对象
/// </summary>
namespace PlatformApplications.PageDesigner
{
    public class JALSALIAFlowControl
    {
        private string m_CtrlName;
        private string m_Field;
        /// <summary>
        /// ValueType is stored as free text; nothing here limits it to a known set of control
        /// types.
        /// </summary>
        private string m_ValueType;
        private string m_TxtValue;

        /// <summary>
        /// 控件名称
        /// </summary>
        public string CtrlName
        {
            get { return m_CtrlName; }
            set { m_CtrlName = value; }
        }
        /// <summary>
        /// 取得字典值的字段名称
        /// </summary>
        public string Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }


        /// <summary>
        /// 控件类型
        /// </summary>
        public string ValueType
        {
            get { return m_ValueType; }
            set { m_ValueType = value; }
        }

        /// <summary>
        /// 控件的值
        /// </summary>
        public string TxtValue
        {
            get { return m_TxtValue; }
            set { m_TxtValue = value; }
        }
    }
}
