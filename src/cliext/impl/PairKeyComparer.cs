using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using cliext;
using cliext.impl;
using System.Windows.Controls;
using InstEdNET;

namespace cliext.impl
{
		internal class PairKeyComparer
		{	// comparator for keys of pairs; sorts elements

		public PairKeyComparer()
		{	// construct with the default string ordering
			// Without a predicate, keys are ordered by Module1.LessIgnoreCase.
			comp = new BinaryDelegate<string, string, bool>(Module1.LessIgnoreCase);
			// False means the map keeps at most one element per key, so a second insert with an
			// equal key is not added.
			this._Multi = false;
		}

		public PairKeyComparer(BinaryDelegate<string, string, bool> _Pred)
		{	// construct from comparator
			comp = _Pred;
			this._Multi = false;	
		}

		public BinaryDelegate<string, string, bool> key_comp()
		{	// return key comparator
			return comp;	
		}

		public BinaryDelegate<GenericPair<string, DirectoryTableItem>, GenericPair<string, DirectoryTableItem>, bool> value_comp()
		{	// return value comparator
			return new BinaryDelegate<GenericPair<string, DirectoryTableItem>, GenericPair<string, DirectoryTableItem>, bool>(_Value_compare);
		}

		/// <summary>
		/// The key is the pair's first member, the same string that _Value_compare passes to comp.
		/// </summary>
		public static string get_key(ref GenericPair<string, DirectoryTableItem> _Val)
		{	// get key from value
			return _Val.first;	
		}

		public static void unmake_value(ref GenericPair<string, DirectoryTableItem> _Val)
		{	// destroy value
				}

		[return: MarshalAs(UnmanagedType.U1)]
			internal bool _Value_compare(
				GenericPair<string, DirectoryTableItem> _Left, GenericPair<string, DirectoryTableItem> _Right)
		{	// compare ordering for elements of value_type
			// Ordering looks only at the string keys, so the DirectoryTableItem values never
			// affect where an entry sorts.
			return (this.comp.Invoke(_Left.first, _Right.first));
		}

		internal bool _Multi;
			internal BinaryDelegate<string, string, bool> comp;	// the comparator object
		}
}
