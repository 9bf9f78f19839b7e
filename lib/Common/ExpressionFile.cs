/*
 * Compiles infix expression text into postfix bytecode with a shunting-yard pass. Split cuts the
 * text into tokens, and Complit walks them with an operator stack and an expectOperand flag. The
 * flag decides whether a token is read as an operand or prefix operator, or as a binary operator
 * or closing bracket. WriteOperand emits numbers and variable references at once, and WriteOp
 * emits operators as they leave the stack. Every syntax error is a FormatException, turned into a
 * null result with its message in info.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Common
{
    /// <summary>
    /// 表达式编译为字节码(*.byte): 逆波兰序的指令, 每条为一个操作码加操作数.
    /// 0x01 数值(8字节 double), 0x02 变量(2字节 Expression.ValueType), 0x03 二级保护条件(2字节 ExpressionN2Group.type), 0x10-0x1D 二元运算, 0x20 取负, 0x21 非, 0xFF 结束
    /// </summary>
    public class ExpressionFile
    {
        private const byte OP_NUM = 0x01;
        private const byte OP_VAR = 0x02;
        private const byte OP_N2 = 0x03;
        private const byte OP_NEG = 0x20;
        private const byte OP_NOT = 0x21;
        private const byte OP_END = 0xFF;

        /// <summary>
        /// 二元运算符: 操作码与优先级(大者先算)
        /// </summary>
        private static readonly Dictionary<string, Tuple<byte, int>> BinaryOps = new Dictionary<string, Tuple<byte, int>>
        {
            { "||", Tuple.Create((byte)0x10, 1) },
            { "&&", Tuple.Create((byte)0x11, 2) },
            { "==", Tuple.Create((byte)0x12, 3) },
            { "!=", Tuple.Create((byte)0x13, 3) },
            { "<", Tuple.Create((byte)0x14, 4) },
            { "<=", Tuple.Create((byte)0x15, 4) },
            { ">", Tuple.Create((byte)0x16, 4) },
            { ">=", Tuple.Create((byte)0x17, 4) },
            { "+", Tuple.Create((byte)0x18, 5) },
            { "-", Tuple.Create((byte)0x19, 5) },
            { "*", Tuple.Create((byte)0x1A, 6) },
            { "/", Tuple.Create((byte)0x1B, 6) },
            { "%", Tuple.Create((byte)0x1C, 6) },
            { "^", Tuple.Create((byte)0x1D, 7) },
        };

        /// <summary>
        /// This is above every binary priority, so any following binary operator pops a stacked
        /// unary operator: "-a*b" gives a, neg, b, *. Only "^" pops nothing, so "-a^b" gives a, b,
        /// ^, neg.
        /// </summary>
        private const int UnaryPriority = 8;

        /// <summary>
        /// 编译表达式; 成功返回字节码, info 为编译结果, 出错返回 null, info 为出错的原因与位置
        /// </summary>
        public static byte[] Complit(string expression, ref string info)
        {
            try
            {
                // A null expression is treated as empty and reports expressionEmpty.
                List<string> tokens = Split(expression ?? string.Empty);
                if (tokens.Count == 0)
                {
                    info = Resource.Resource.expressionEmpty;
                    return null;
                }
                MemoryStream ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms);
                Stack<string> ops = new Stack<string>();
                // True at the start and after a binary operator; "(" and unary operators leave it
                // true.
                bool expectOperand = true;
                // Counts open brackets still on the stack; it rejects a stray ")" and guarantees
                // that the loop below finds a "(".
                int depth = 0;
                foreach (string token in tokens)
                {
                    if (expectOperand)
                    {
                        if (token == "(")
                        {
                            ops.Push(token);
                            depth++;
                        }
                        else if (token == "-" || token == "!")
                        {
                            // Unary minus is stacked as "neg" to tell it apart from binary "-".
                            ops.Push(token == "-" ? "neg" : "!");
                        }
                        else
                        {
                            WriteOperand(bw, token);
                            expectOperand = false;
                        }
                    }
                    else if (token == ")")
                    {
                        if (depth == 0)
                        {
                            throw new FormatException(string.Format("多余的 ) : {0}", token));
                        }
                        while (ops.Peek() != "(")
                        {
                            WriteOp(bw, ops.Pop());
                        }
                        ops.Pop();
                        depth--;
                    }
                    else if (BinaryOps.ContainsKey(token))
                    {
                        int priority = BinaryOps[token].Item2;
                        // Popping equal priority makes binary operators left-associative: a-b-c
                        // gives a b - c -. "^" pops nothing, so 2^3^2 gives 2 3 2 ^ ^, that is
                        // 2^9.
                        while (ops.Count > 0 && ops.Peek() != "(" && Priority(ops.Peek()) >= priority && token != "^")
                        {
                            WriteOp(bw, ops.Pop());
                        }
                        ops.Push(token);
                        expectOperand = true;
                    }
                    else
                    {
                        throw new FormatException(string.Format("缺少运算符: {0}", token));
                    }
                }
                // Rejects a trailing operator such as "a+" and any unclosed "(".
                if (expectOperand || depth != 0)
                {
                    throw new FormatException("表达式不完整");
                }
                // Only operators remain, emitted from the top. "TMP0+2*3" yields 0x02 TMP0, 0x01
                // 2, 0x01 3, 0x1A, 0x18, 0xFF, 24 bytes in all.
                while (ops.Count > 0)
                {
                    WriteOp(bw, ops.Pop());
                }
                bw.Write(OP_END);
                bw.Flush();
                info = "OK";
                return ms.ToArray();
            }
            catch (FormatException ex)
            {
                info = ex.Message;
                return null;
            }
        }

        private static int Priority(string op)
        {
            // Never called for "(", which has no BinaryOps entry; the callers check for it first.
            return op == "neg" || op == "!" ? UnaryPriority : BinaryOps[op].Item2;
        }

        private static void WriteOp(BinaryWriter bw, string op)
        {
            bw.Write(op == "neg" ? OP_NEG : op == "!" ? OP_NOT : BinaryOps[op].Item1);
        }

        /// <summary>
        /// 数值或变量名
        /// </summary>
        private static void WriteOperand(BinaryWriter bw, string token)
        {
            double value;
            // The token must parse whole as an invariant-culture number, so "1.5" works while
            // "1.2.3" or "2TMP1" throws. The value follows 0x01 as an 8-byte little-endian double.
            if (char.IsDigit(token[0]) || token[0] == '.')
            {
                if (!double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    throw new FormatException(string.Format("数值错误: {0}", token));
                }
                bw.Write(OP_NUM);
                bw.Write(value);
                return;
            }
            // Condition names are tried before expression variables; either is written as a 2-byte
            // little-endian code.
            ExpressionN2Group.type n2 = ExpressionN2Group.TextToType(token);
            if (n2 != ExpressionN2Group.type.None)
            {
                bw.Write(OP_N2);
                bw.Write((ushort)n2);
                return;
            }
            Expression.ValueType v = Expression.KeyToType(token);
            // Catches operators in operand position, such as ")" in "()" or "*" in "*a".
            if (v == Expression.ValueType.Error || BinaryOps.ContainsKey(token) || token == "(" || token == ")" || token == "!")
            {
                throw new FormatException(string.Format("未知的变量: {0}", token));
            }
            bw.Write(OP_VAR);
            bw.Write((ushort)v);
        }

        /// <summary>
        /// 拆成数值、变量名、运算符和括号
        /// </summary>
        private static List<string> Split(string expression)
        {
            List<string> tokens = new List<string>();
            int i = 0;
            while (i < expression.Length)
            {
                char c = expression[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
                {
                    // Letters, digits, '_' and '.' run together, so "TMP1" and "3.14" are single
                    // tokens.
                    int start = i;
                    while (i < expression.Length && (char.IsLetterOrDigit(expression[i]) || expression[i] == '_' || expression[i] == '.'))
                    {
                        i++;
                    }
                    tokens.Add(expression.Substring(start, i - start));
                }
                else
                {
                    // Two-character operators are tried first so that "<=" is not split; at the
                    // last character only one character is left.
                    string two = i + 1 < expression.Length ? expression.Substring(i, 2) : string.Empty;
                    string op = BinaryOps.ContainsKey(two) ? two : c.ToString();
                    // A lone "=", "&" or "|" is rejected here.
                    if (!BinaryOps.ContainsKey(op) && op != "(" && op != ")" && op != "!")
                    {
                        throw new FormatException(string.Format("不认识的字符: {0}", c));
                    }
                    tokens.Add(op);
                    i += op.Length;
                }
            }
            return tokens;
        }
    }
}
