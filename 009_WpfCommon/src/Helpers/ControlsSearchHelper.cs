/*
 * Walks the WPF visual tree to find elements of a given type, optionally filtered by Name. The
 * parent searches climb one ancestor at a time through VisualTreeHelper.GetParent and return the
 * nearest match. The child searches recurse depth-first through VisualTreeHelper.GetChild: one
 * returns the first match, and the others collect every match in tree order. A null or empty name
 * matches any element of the type. Every method logs and swallows exceptions and then returns
 * null, so a null result can mean either that nothing matched or that an error occurred.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace WpfCommon.Helpers
{
    /// <summary>
    /// 说明文件：查找控件
    /// </summary>
    public class ControlsSearchHelper
    {
        /// <summary>
        /// 递归获取父级节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T GetParentObject<T>(DependencyObject obj) where T : FrameworkElement
        {
            try
            {
                // The search starts from the immediate parent, so obj itself is never returned
                // even when it is a T; reaching the root, where the parent is null, ends the climb
                // with null.
                DependencyObject parent = VisualTreeHelper.GetParent(obj);
                if (parent == null)
                    return null;
                if (parent is T)
                {
                    return (T)parent;
                }
                else
                {
                    // Recursion adds one stack frame per ancestor level until a match or the root
                    // is found.
                    return GetParentObject<T>(parent);
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return default(T);
            }
        }

        /// <summary>
        /// 递归获取父级节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T GetParentObject<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            try
            {
                DependencyObject parent = VisualTreeHelper.GetParent(obj);
                if (parent == null)
                    return null;
                // The name is compared only when it is non-empty. For example, name "grid1" passes
                // over an unnamed Grid and keeps climbing until it reaches a Grid named "grid1".
                if (parent is T && (((T)parent).Name == name || string.IsNullOrEmpty(name)))
                {
                    return (T)parent;
                }
                else
                {
                    return GetParentObject<T>(parent, name);
                }
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return default(T);
            }
        }

        /// <summary>
        /// 递归获取子节点
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetChildObject<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            try
            {
                DependencyObject child = null;
                T grandChild = null;
                // Children are scanned in index order, and each child's whole subtree is searched
                // before the next sibling, so the result is the first match in depth-first
                // pre-order; obj itself is not tested.
                for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
                {
                    child = VisualTreeHelper.GetChild(obj, i);
                    // A matching child is returned at once, without searching below it.
                    if (child is T && (((T)child).Name == name || string.IsNullOrEmpty(name)))
                    {
                        return (T)child;
                    }
                    else
                    {
                        grandChild = GetChildObject<T>(child, name);
                        if (grandChild != null)
                            return grandChild;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 递归搜索指定类型
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj) where T : FrameworkElement
        {
            try
            {
                DependencyObject child = null;
                List<T> childList = new List<T>();
                for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
                {
                    child = VisualTreeHelper.GetChild(obj, i);
                    // A match is added before its own descendants, and recursion still continues
                    // into it, so nested matches all appear. For example, a StackPanel inside a
                    // StackPanel yields both, the outer one first.
                    if (child is T)
                    {
                        childList.Add((T)child);
                    }
                    // If a recursive call fails it returns null, and AddRange(null) then throws,
                    // so the outer call also ends in its catch and returns null.
                    childList.AddRange(GetChildObjects<T>(child));
                }
                return childList;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 递归搜索指定类型
        /// </summary>
        public static List<T> GetChildObjects<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            try
            {
                DependencyObject child = null;
                List<T> childList = new List<T>();
                for (int i = 0; i <= VisualTreeHelper.GetChildrenCount(obj) - 1; i++)
                {
                    child = VisualTreeHelper.GetChild(obj, i);
                    if (child is T)
                    {
                        // The same name rule as the single-result search applies: a null or empty
                        // name keeps every T.
                        if (((T)child).Name == name || string.IsNullOrEmpty(name))
                        {
                            childList.Add((T)child);
                        }
                    }
                    childList.AddRange(GetChildObjects<T>(child, name));
                }
                return childList;
            }
            catch (Exception e)
            {
                LogFile.LogErr(e.ToString());
                return null;
            }
        }
    }
}
