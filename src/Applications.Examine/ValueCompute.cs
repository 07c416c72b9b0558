using System;
using System.Reflection;

namespace Applications.Examine
{
    /// <summary>
    /// 值转换: 分段的 expressions 为转换方法名, 即 System.Math 中参数与结果都为 double 的方法 (Floor, Ceiling, Round, Sqrt, ...)
    /// </summary>
    public class ValueCompute
    {
        public MethodInfo GetMethod(string name)
        {
            MethodInfo method = typeof(Math).GetMethod(name.Trim(), BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase, null, new Type[] { typeof(double) }, null);
            return method != null && method.ReturnType == typeof(double) ? method : null;
        }

        public double Compute(MethodInfo method, double value)
        {
            return (double)method.Invoke(null, new object[] { value });
        }
    }
}
