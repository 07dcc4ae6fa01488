/*
 * Declares iterator tag classes with empty copy and default constructors, several empty
 * placeholder classes, a class holding one size constant, a holder wrapping an IComparer, and a
 * struct with a static flag. None of these types carries behaviour in the code shown here.
 */
namespace cliext
{
    internal class input_iterator_tag
    {
        public input_iterator_tag(input_iterator_tag _X)
        {
        }

        public input_iterator_tag()
        {
        }
    }

    internal class output_iterator_tag
    {
        public output_iterator_tag(output_iterator_tag _X)
        {
        }

        public output_iterator_tag()
        {
        }
    }

    internal class _Int_iterator_tag
    {
        public _Int_iterator_tag(_Int_iterator_tag _X)
        {
        }

        public _Int_iterator_tag()
        {
        }
    }

    internal class PlaceholderTagM
    {

    }

    internal class PlaceholderTagO
    {

    }

    internal class PlaceholderTagQ
    {

    }

    internal class PlaceholderTagU
    {

    }

    internal class PlaceholderTagW
    {

    }

    internal class PlaceholderTagAa
    {

    }

    internal class _ISort
    {
        public const int MaxInsertionSize = 32;
    }

    internal class ComparerHolder
    {
        public ComparerHolder(System.Collections.IComparer _Comp)
        {
            // Keeps the comparer reference exactly as passed in, with no null check.
            _Mycomp = _Comp;
        }

        internal System.Collections.IComparer _Mycomp;
    }

    internal struct FlagHolder
    {
        /// <summary>
        /// Being static, this single flag is shared by every FlagHolder value and starts as true.
        /// </summary>
        public static bool value = true;
    }
}
