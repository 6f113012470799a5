/*
 * Restricts which types a formatter may create while deserialising server data, and throws
 * SerializationException for anything else.
 */
using System;
using System.Runtime.Serialization;
using CompressDataSet;

namespace QuadeZo.Function
{
    /// <summary>
    /// 服务器返回的数据只还原 DataSetSurrogate 与表里的数据类型，其他类型拒绝
    /// </summary>
    public class SurrogateBinder : SerializationBinder
    {
        private static readonly string[] DataTypes = { "System.Object", "System.String", "System.DBNull", "System.Decimal",
            "System.DateTime", "System.DateTimeOffset", "System.TimeSpan", "System.Guid", "System.Type", "System.UnitySerializationHolder" };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType gives null for a name it cannot resolve, and that null is then
            // rejected.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type t = type;
            while (t != null && t.IsArray) t = t.GetElementType();
            if (t == null || !(t.Assembly == typeof(DataSetSurrogate).Assembly || t.IsPrimitive || t.IsEnum || Array.IndexOf(DataTypes, t.FullName) >= 0))
                throw new SerializationException("不允许的类型：" + typeName);
            return type;
        }
    }
}
