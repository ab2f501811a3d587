/*
 * Defines two PropertyAttribute subclasses that only keep the name string given to their
 * constructor; AttributeUsage limits RenameAttribute to fields.
 */
using System;
using UnityEngine;


namespace RewrieteInspector
{
    [AttributeUsage(AttributeTargets.Field)]
    //用于改变对象属性显示的名字
    public class RenameAttribute : PropertyAttribute
    {
        public readonly string ReName;

        public RenameAttribute(string name)
        {
            ReName = name;
        }
    }

    //用于显示枚举编辑框
    public class EnumFlags : PropertyAttribute
    {
        public readonly string ReName;

        public EnumFlags(string name)
        {
            ReName = name;
        }
    }
}
