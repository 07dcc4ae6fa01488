// Stand-in for the STL/CLR runtime (Microsoft.VisualC.StlClr and its .Generic namespace), which is
// not available here. It holds only the members that this project calls or implements, shaped to
// the project's own list code (nodes expose their value by reference).
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.VisualC.StlClr
{
	/// <summary>
	/// A key and value held together, as the ordered maps store them.
	/// </summary>
	public class GenericPair<TValue1, TValue2>
	{
		public TValue1 first;
		public TValue2 second;

		public GenericPair(TValue1 _Val1, TValue2 _Val2)
		{
			first = _Val1;
			second = _Val2;
		}
	}

	public delegate TResult BinaryDelegate<TArg1, TArg2, TResult>(TArg1 _Left, TArg2 _Right);

	/// <summary>
	/// Enumerates a circular list from the node it is given until it is back at the head sentinel.
	/// </summary>
	public class ListEnumerator<TValue> : IEnumerator<TValue>
	{
		private readonly Generic.INode<TValue> _Myfirst;
		private Generic.INode<TValue> _Mynode;

		public ListEnumerator(Generic.INode<TValue> _First)
		{
			_Myfirst = _First;
		}

		public bool MoveNext()
		{
			if (_Mynode == null)
				_Mynode = _Myfirst;
			else if (!_Mynode.is_head())
				_Mynode = _Mynode.next_node();
			return !_Mynode.is_head();
		}

		public TValue Current
		{
			get { return _Mynode._Value; }
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public void Reset()
		{
			_Mynode = null;
		}

		public void Dispose()
		{
		}
	}
}

namespace Microsoft.VisualC.StlClr.Generic
{
	public interface IBidirectionalContainer<TValue>
	{
	}

	public interface INode<TValue>
	{
		IBidirectionalContainer<TValue> container();
		bool is_head();
		INode<TValue> next_node();
		INode<TValue> prev_node();
		ref TValue _Value { get; }
	}

	public interface IBaseIterator<TValue>
	{
		int get_bias();
		object get_node();
		bool valid();
		object container();
		void next();
	}

	public interface IInputIterator<TValue> : IBaseIterator<TValue>
	{
		bool equal_to(IInputIterator<TValue> _Right);
		ref TValue get_cref();
	}

	public interface IOutputIterator<TValue> : IBaseIterator<TValue>
	{
		ref TValue get_ref();
	}

	public interface IBidirectionalIterator<TValue> : IInputIterator<TValue>, IOutputIterator<TValue>
	{
		void prev();
	}

	/// <summary>
	/// A list position handed between containers; it only carries the node.
	/// </summary>
	public class ContainerBidirectionalIterator<TValue>
	{
		private readonly INode<TValue> _Mynode;

		public ContainerBidirectionalIterator(INode<TValue> _Node)
		{
			_Mynode = _Node;
		}

		public object get_node()
		{
			return _Mynode;
		}
	}
}
