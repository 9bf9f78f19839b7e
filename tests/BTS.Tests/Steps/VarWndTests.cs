/*
 * Checks VarWnd's static expression helpers on a custom variable. A leading minus gets a zero in
 * front. A name missing from the variable dictionary is refused, and the error names it. A broken
 * bracket or a missing operator makes the expression invalid.
 */
using System.Collections.Generic;
using Common;
using Steps;
using Xunit;

namespace BTS.Tests.Steps
{
    public class VarWndTests
    {
        [Fact]
        public void CustomVariableExpressionIsCheckedAsTheEditWindowDoes()
        {
            Dictionary<VarItem.Types, List<VarItem>> vars = new Dictionary<VarItem.Types, List<VarItem>>
            {
                { VarItem.Types.custom9, new List<VarItem> { new VarItem { Name = "Cap" }, new VarItem { Name = "T" } } }
            };
            string err = "";
            string expr = "-(Cap*2)+T3";
            VarWnd.PreFixZeroToExpr(ref expr);
            Assert.Equal("0-(Cap*2)+T3", expr);
            // CheckVarSetValue takes the expression by ref, so it checks the form that already has
            // the zero in front.
            Assert.True(VarWnd.CheckVarSetValue("Avg", vars, ref expr, ref err));
            Assert.True(VarWnd.CheckExprValid(new VarCustom { Name = "Avg", Description = expr }));

            string unknown = "Cap+Volt";
            // Volt appears in no list of the dictionary, so the check fails and writes the unknown
            // name into err.
            Assert.False(VarWnd.CheckVarSetValue("Avg", vars, ref unknown, ref err));
            Assert.Contains("Volt", err);
            // An unclosed bracket is refused, and so are two operands with no operator between
            // them.
            Assert.False(VarWnd.CheckExprValid(new VarCustom { Name = "Avg", Description = "(Cap*2+T3" }));
            Assert.False(VarWnd.CheckExprValid(new VarCustom { Name = "Avg", Description = "Cap T3" }));
        }
    }
}
