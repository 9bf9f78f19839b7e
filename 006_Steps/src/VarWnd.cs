/*
 * Checks step-variable value expressions in two passes. CheckVarSetValue finds every name with
 * NameRegex and requires it to be a known variable. CheckExprValid replaces each name with one
 * temporary key and compiles the result, so it tests syntax only. PreFixZeroToExpr rewrites a
 * leading or bracketed unary minus as a subtraction from 0.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Common;

namespace Steps
{
    /// <summary>
    /// 9系列变量: 编辑窗口的类型(内置变量/自定义变量)与变量设定值表达式的检查.
    /// 表达式的写法同 ExpressionFile: 数值、变量名、运算符与括号; 变量名为工步的变量, 辅助通道变量在名后接通道号
    /// </summary>
    public static class VarWnd
    {
        public enum Type
        {
            BuildIn,
            Custom
        }

        /// <summary>
        /// 表达式中的名字: 字母或 _ 开头的一段字母、数字、_ 与 . (数字开头的一段是数值)
        /// </summary>
        private static readonly Regex NameRegex = new Regex(@"(?<![\w.])[^\W\d][\w.]*");

        /// <summary>
        /// 开头或 ( 后的负号前补 0 : -a 写成 0-a
        /// </summary>
        public static void PreFixZeroToExpr(ref string expr)
        {
            // Example: "-a+(-b)" becomes "0-a+(0-b)". A minus after an operator, as in "a*-b", is
            // left unchanged, and null becomes "".
            expr = Regex.Replace(expr ?? "", @"(^|\()-", "${1}0-");
        }

        /// <summary>
        /// 检查变量 name 的设定值表达式中的名字: 都要是 dicVarTypeItem 中的变量(可带辅助通道号), 不能是 name 自己; 出错时 errMsg 为原因
        /// </summary>
        public static bool CheckVarSetValue(string name, Dictionary<VarItem.Types, List<VarItem>> dicVarTypeItem, ref string expr, ref string errMsg)
        {
            List<VarItem> vars = dicVarTypeItem.Values.SelectMany(p => p).ToList();
            foreach (Match m in NameRegex.Matches(expr ?? ""))
            {
                string token = m.Value;
                if (token == name)
                {
                    errMsg = string.Format("变量不能引用自己: {0}", token);
                    return false;
                }
                // A name is known when it is a variable name followed only by digits. With
                // variable "T", both "T" and "T12" pass, because an empty suffix satisfies All,
                // but "Tx" does not.
                if (!vars.Any(v => !string.IsNullOrEmpty(v.Name) && token.StartsWith(v.Name)
                    && token.Substring(v.Name.Length).All(char.IsDigit)))
                {
                    errMsg = string.Format("未知的变量: {0}", token);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 编译自定义变量的表达式(变量名已由 CheckVarSetValue 检查, 此处只看写法); 空表达式时变量只用默认值
        /// </summary>
        public static bool CheckExprValid(VarCustom var)
        {
            string expr = var.Description ?? "";
            if (expr.Trim().Length == 0)
            {
                return true;
            }
            string info = "";
            // Every name becomes the same TMP0 key, so a compile failure here means a syntax
            // error, not an unknown name.
            string syntax = NameRegex.Replace(expr, Expression.Key(Expression.ValueType.TMP0));
            if (ExpressionFile.Complit(syntax, ref info) != null)
            {
                return true;
            }
            LogFile.LogErr(string.Format("变量{0}的表达式错误: {1} ({2})", var.Name, expr, info));
            return false;
        }

        /// <summary>
        /// 是否为数值(可带负号、小数)
        /// </summary>
        public static bool IsMinusNumber(string text)
        {
            // "-3.5" and "12" match; "3.", ".5" and "+3" do not.
            return Regex.IsMatch(text ?? "", @"^-?[0-9]+(\.[0-9]+)?$");
        }
    }
}
