/*
 * Raises an object's PropertyChanged from outside by using reflection to read the delegate stored
 * behind its event. The property name comes from a lambda.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Infrastructure.Core
{
    /// <summary>
    /// this.RaisePropertyChanged(p => p.Name): 以表达式指出属性, 触发对象自己的 PropertyChanged 事件
    /// </summary>
    public static class PropertyChangedExtension
    {
        public static void RaisePropertyChanged<TSource, TProperty>(this TSource source, Expression<Func<TSource, TProperty>> property)
            where TSource : INotifyPropertyChanged
        {
            MemberExpression member = property.Body as MemberExpression;
            if (member == null)
            {
                // Only a member access body is accepted: p => p.Name works, while p => p.Count + 1
                // throws here.
                throw new ArgumentException("property");
            }
            // 事件的委托存在同名的私有字段里, 沿继承链找
            for (Type t = source.GetType(); t != null; t = t.BaseType)
            {
                // A field-like event keeps its delegate in a field of the same name. DeclaredOnly
                // plus the loop are needed because a base class's private field is not returned
                // when querying the derived type.
                FieldInfo field = t.GetField(nameof(INotifyPropertyChanged.PropertyChanged), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    (field.GetValue(source) as PropertyChangedEventHandler)?.Invoke(source, new PropertyChangedEventArgs(member.Member.Name));
                    // Stops at the first class that declares the field. If no class does, for
                    // example an event with custom add/remove, nothing is raised and no error
                    // occurs.
                    return;
                }
            }
        }
    }
}
