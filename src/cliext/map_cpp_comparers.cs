/*
 * Supplies the ordering for a map from string keys to FeatureTreeItem values. OrderedMapImpl holds
 * a key predicate, which defaults to Module1.LessIgnoreCase, and value_comp compares key/value
 * pairs by their keys alone.
 */
using InstEdNET;
using Microsoft.VisualC.StlClr;

namespace cliext
{
    struct CheckSwitch { public static bool value = true; }

    namespace impl
    {
        class OrderedMapImpl
        {
            internal BinaryDelegate<string, string, bool> comp;
            /// <summary>
            /// Both constructors shown set this to false.
            /// </summary>
            internal bool _Multi;

            public OrderedMapImpl(BinaryDelegate<string, string, bool> _Pred)
            {
                comp = _Pred;
                _Multi = false;
            }

            public OrderedMapImpl()
            {
                // Without a predicate, keys are ordered by Module1.LessIgnoreCase.
                comp = Module1.LessIgnoreCase;
                _Multi = false;
            }

            public BinaryDelegate<string, string, bool> key_comp()
            {
                return comp;
            }

            public BinaryDelegate< GenericPair <string, FeatureTreeItem>, GenericPair <string, FeatureTreeItem>, bool> value_comp()
            {
                return _Value_compare;
            }

            public static string get_key(ref GenericPair<string, FeatureTreeItem> _Val)
            {
                return _Val.first;
            }

            public static void unmake_value(ref GenericPair<string, FeatureTreeItem> _Val)
            {
            }

            /// <summary>
            /// Only the first members are compared, so two pairs with the same key but different
            /// items are ordered as equal, since neither is less than the other.
            /// </summary>
            internal bool _Value_compare(GenericPair<string, FeatureTreeItem> _Left,
                GenericPair<string, FeatureTreeItem> _Right)
            {
                return comp(_Left.first, _Right.first);
            }
        }
    }
}
