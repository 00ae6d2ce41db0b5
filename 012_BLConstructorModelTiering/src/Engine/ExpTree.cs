using System.Collections.Generic;

namespace BL.Constructor.ModelTiering.Engine
{
    /// <summary>
    /// Kinds of token the expression parser reads.
    /// </summary>
    public enum Token
    {
        InValid,
        Eof,
        Operator,
        Symbol
    }

    /// <summary>
    /// A node of a parsed condition: an operator ("&amp;&amp;", "||", "!", "(") with its two
    /// operands, or a symbol with the truth value the parser gave it.
    /// </summary>
    public class ExpTreeNode
    {
        public enum NodeType
        {
            Operator,
            Symbol
        }

        public ExpTreeNode _left;
        public ExpTreeNode _right;
        public object _value;
        public string _symbol;
        public NodeType _ndType;
    }

    /// <summary>
    /// The parser's stack of nodes. Pop and Top give null on an empty stack.
    /// </summary>
    public class TreeStack
    {
        private readonly Stack<ExpTreeNode> _nodes;

        public TreeStack(int capacity)
        {
            _nodes = new Stack<ExpTreeNode>(capacity);
        }

        public ExpTreeNode Top
        {
            get { return _nodes.Count == 0 ? null : _nodes.Peek(); }
        }

        public void Push(ExpTreeNode node)
        {
            _nodes.Push(node);
        }

        public ExpTreeNode Pop()
        {
            return _nodes.Count == 0 ? null : _nodes.Pop();
        }

        public bool IsEmpty()
        {
            return _nodes.Count == 0;
        }
    }

    /// <summary>
    /// The hash the parser's token cache uses, for other keys of the engine (alias maps).
    /// </summary>
    public static class HashCode
    {
        public static void CalculateHashCode(string value, out int hashCode)
        {
            if (value == null)
            {
                hashCode = 0;
                return;
            }

            ExpParser.ExpCache.CaculateHashCode(value, out hashCode);
        }
    }
}
