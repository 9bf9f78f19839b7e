using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace WpfControl.Utils
{
    /// <summary>
    /// 在可视树/逻辑树中查找元素
    /// </summary>
    public static class ElementTreeUtil
    {
        /// <summary>
        /// 向上查找第一个T类型的父元素（含自身）
        /// </summary>
        /// <param name="child">起始元素</param>
        /// <param name="stopName">查到这个名称的元素时停止，为空则查到根</param>
        public static T FindVisualParent<T>(this DependencyObject child, string stopName = "") where T : DependencyObject
        {
            DependencyObject current = child;
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }
                if (!string.IsNullOrEmpty(stopName) && current is FrameworkElement && ((FrameworkElement)current).Name == stopName)
                {
                    return null;
                }
                // 文本元素（Run等）不在可视树中，从逻辑树上走
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return null;
        }

        /// <summary>
        /// 向下查找第一个T类型的子元素
        /// </summary>
        /// <param name="parent">起始元素</param>
        /// <param name="name">元素名称，为空则不限</param>
        public static T FindVisualChild<T>(DependencyObject parent, string name = "") where T : DependencyObject
        {
            return FindVisualChildren<T>(parent).FirstOrDefault(c => IsNamed(c, name));
        }

        /// <summary>
        /// 深度优先列出所有T类型的子元素
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            if (parent == null || !(parent is Visual))
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T item in FindVisualChildren<T>(child))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// 在逻辑树中向下查找第一个T类型的子元素；模板生成的内容不在逻辑树中，没有逻辑子元素时查可视树
        /// </summary>
        /// <param name="parent">起始元素</param>
        /// <param name="name">元素名称，为空则不限</param>
        public static T FindLogicalChild<T>(DependencyObject parent, string name = "") where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            List<DependencyObject> children = LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>().ToList();
            if (children.Count == 0 && parent is Visual)
            {
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    children.Add(VisualTreeHelper.GetChild(parent, i));
                }
            }
            foreach (DependencyObject child in children)
            {
                if (child is T && IsNamed(child, name))
                {
                    return (T)child;
                }
                T found = FindLogicalChild<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static bool IsNamed(DependencyObject element, string name)
        {
            return string.IsNullOrEmpty(name) || (element is FrameworkElement && ((FrameworkElement)element).Name == name);
        }
    }
}
