/*
 * Provides generic range algorithms over linked-node iterators of FileAddition values, plus
 * fixed-offset accessors and small helpers over native structs. Counting, advancing, copying,
 * reversing and rotating are built in layers: each public-style entry point builds an iterator
 * category tag and passes it to a worker that loops with increment and decrement operators.
 * MergeAdaptive ties these layers together, using a temporary buffer when one block fits and
 * falling back to three reversals otherwise. The native side reads and writes fields at fixed byte
 * offsets and keeps reference counts in the first int of shared records. It also includes bounded
 * wide-string length and formatting helpers that report failure through negative status codes.
 */
using System;
using System.Runtime.CompilerServices;
using std;
using galmelor_foundation_classes_v1_0;
using boost;
using System.Runtime.InteropServices;
using boost.tuples;
using boost.multi_index;
using InstEdNET;
using System.Threading;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;
using Microsoft.VisualC.StlClr.Generic;
using msclr;
using cliext;
using System.Collections.Generic;
using boost.multi_index.detail;
using boost.optional_detail;


internal unsafe partial class Module1
{
  /// <summary>
  /// Returns the left operand and ignores rhs, so an assignment through this method leaves the
  /// target unchanged.
  /// </summary>
  [SpecialName]
  internal static ael* IdentityAel(ael* RO_this, ael* rhs)
  {
    return RO_this;
  }

  /// <summary>
  /// The tag parameter only selects this overload; the result is the raw pointer held in _Ptr.
  /// </summary>
  internal static byte* GetIteratorBaseByte(PairLc* RO_me, _Different_checked_iterator_base_type_tag RO_unnamed_parameter2)
  {
    return RO_me->_Ptr;
  }

  internal static NativeBlock28B* GetCheckedBaseEcPtr(ki* RO_me, _Different_checked_iterator_base_type_tag RO_unnamed_parameter2)
  {
    return RO_me->_Ptr;
  }

  /// <summary>
  /// Returns the first argument unchanged; the second argument only takes part in overload
  /// selection.
  /// </summary>
  internal static std.random_access_iterator_tag* IdentityRandomAccessTag(
    std.random_access_iterator_tag* RO_unnamed_parameter1,
    uint** RO_unnamed_parameter2)
  {
    return RO_unnamed_parameter1;
  }

  /// <summary>
  /// Adds to *RO_off rather than replacing it, so a caller can sum several spans. For example,
  /// first at element 2 and last at element 7 adds 5. The pointer difference counts uint elements,
  /// not bytes, and is narrowed to int.
  /// </summary>
  internal static void AddPointerDistance(
    uint* RO_first,
    uint* RO_last,
    int* RO_off,
    std.random_access_iterator_tag RO_unnamed_parameter1)
  {
    *RO_off += (int)(RO_last - RO_first);
  }

  /// <summary>
  /// Moves the pointer by RO_off uint elements, so an offset of 3 moves it 12 bytes; negative
  /// offsets move it backwards.
  /// </summary>
  internal static void AdvancePointerByOffset(
    uint** RO_where,
    int RO_off,
    std.random_access_iterator_tag RO_unnamed_parameter2)
  {
    *RO_where += RO_off;
  }


  internal static ml* GetCheckedBaseMl(kj* RO_me, _Different_checked_iterator_base_type_tag RO_unnamed_parameter2)
  {
    return RO_me->_Ptr;
  }


  internal static mj* GetCheckedBaseMj(VectorIteratorKp* RO_me, _Different_checked_iterator_base_type_tag RO_unnamed_parameter2)
  {
    return RO_me->_Ptr;
  }

  internal static MsiFieldSchema.BitFlag* GetCheckedBaseBitFlag(ks* RO_me, _Different_checked_iterator_base_type_tag RO_unnamed_parameter2)
  {
    return RO_me->_Ptr;
  }

  internal static nb* CastTupleToNb(afz* t)
  {
    return (nb*)t;
  }

  internal static aih* TupleOffsetToAih(afz* t)
  {
    // Yields an address one byte past t, not one element past it.
    return (aih*)((byte*)t + 1);
  }

  internal static void ConstructGuardedMj(mj* _Ptr, mj* _Val)
  {
    // A null destination is skipped, so the assignment happens only when storage was supplied.
    if (_Ptr != null)
      AssignMj(_Ptr, _Val);
  }

  internal static void ConstructGuardedBitFlag(MsiFieldSchema.BitFlag* _Ptr, MsiFieldSchema.BitFlag* _Val)
  {
    if (_Ptr != null)
      fko(_Ptr, _Val);
  }


  [SpecialName]
  internal static mj* AssignMj(mj* RO_this, mj* RO_rhs)
  {
    // Both pointers are reinterpreted as oz so that the reference-count copy in AssignRefCounted
    // does the work.
    AssignRefCounted((oz*)RO_this, (oz*)RO_rhs);
    return RO_this;
  }


  internal static ml* GetBaseMl(kj* RO_this)
  {
    return RO_this->_Ptr;
  }


  internal static NativeBlock28B* GetBaseEcPtr(ki* RO_this)
  {
    return RO_this->_Ptr;
  }


  internal static mj* GetBaseMjPtr(VectorIteratorKp* RO_this)
  {
    return RO_this->_Ptr;
  }


  internal static MsiFieldSchema.BitFlag* GetBaseBitFlagPtr(ks* RO_this)
  {
    return RO_this->_Ptr;
  }

  internal static byte* GetBaseBytePtr(PairLc* RO_this)
  {
    return RO_this->_Ptr;
  }

  [SpecialName]
  internal static oz* AssignRefCounted(
    oz* RO_this,
    oz* rhs)
  {
    // The first int of rhs is copied into this. When it is nonzero, it is used as the address of a
    // count, and that count is atomically incremented so the two holders share one counted object.
    // A zero value is copied without touching any count.
    int num1 = *(int*)rhs;
    *(int*)RO_this = num1;
    if (num1 != 0)
      Interlocked.Increment(ref *(int*)num1);
    return RO_this;
  }
  internal static aih* CastTupleToAih(ahd* t)
  {
    return (aih*)t;
  }

  internal static void AddRefFieldData(MsiFieldData* p)
  {
    // Atomically bumps the int at offset 0, the same field that InitFieldData sets to zero.
    Interlocked.Increment(ref *(int*)p);
  }


  internal static double* MinDouble(double* a, double* b)
  {
    double* numPtr;
    // The strict comparison means a tie, or a NaN on either side, returns a.
    if (*b < *a)
      numPtr = b;
    else
      numPtr = a;
    return numPtr;
  }

  internal static void ForwardToEugA()
  {
    eug();
  }

  internal static aoa FindFileAddition(
    aoa _First,
    aoa _Last,
    ref FileAddition _Val)
  {
    // The search runs on node iterators obtained from ToNodeIterator; afterwards only the node is
    // copied back into an aoa.
    aoa _It;
    aoe iterator1 = ToNodeIterator(_Last);
    aoe iterator3 = FindInNodeRange(ToNodeIterator(_First), iterator1, ref _Val);
    _It._Mynode = iterator3._Mynode;
    return _It;
  }

  internal static int CountRange(
    aoa _First,
    aoa _Last)
  {
    int _Off = 0;
    // The tag is built as bidirectional and then cast to input, so the counting overload that
    // takes an input tag is used.
    cliext.input_iterator_tag _Category = new cliext.input_iterator_tag((cliext.input_iterator_tag)new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag()));
    CountForwardRange(_First, _Last, ref _Off, _Category);
    return _Off;
  }

  internal static void AdvanceIterator(
    ref aoa _Where,
    int _Off)
  {
    // Negative offsets are allowed because the bidirectional worker can step backwards.
    cliext.bidirectional_iterator_tag _Category = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
    AdvanceBidirectionalIterator(ref _Where, _Off, _Category);
  }

  internal static void ForwardToFauA()
  {
    fau();
  }

  internal static void ForwardToFavA()
  {
    fav();
  }

  internal static aoe ToNodeIterator(
    aoa _Iter)
  {
    aoe _It;
    // Only _Mynode is carried over; the conversion goes through object, so it fails at run time if
    // the node is not an aoc.
    _It._Mynode = (cliext.impl.aoc)(object)_Iter._Mynode;
    return _It;
  }
  internal static aoe FindInNodeRange(
    aoe _First,
    aoe _Last,
    ref FileAddition _Val)
  {
    // Stops at the first element whose reference matches _Val, or at _Last when there is no match,
    // so a miss returns _Last. The object casts make the comparison reference identity, not a call
    // to Equals.
    for (; ((_First.equal_to(ref _Last) ? 0 : ((object)_First.get_ref() != (object)_Val ? 1 : 0)) != 0); _First = aoe.op_Increment(ref _First))
    {
      ;
    }

    return _First;
  }

  internal static void MakeBidirectionalTag(
    ref cliext.bidirectional_iterator_tag RO_unnamed_parameter1,
    aoa RO_unnamed_parameter2)
  {
    RO_unnamed_parameter1 = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
  }

  internal static void CountForwardRange(
    aoa _First,
    aoa _Last,
    ref int _Off,
    cliext.input_iterator_tag RO_unnamed_parameter3)
  {
    // An empty range leaves _Off as it was; otherwise _Off grows by one for each step until _First
    // equals _Last, which must therefore be reachable by incrementing.
    if (_First.op_Inequality(ref _Last))
    {
      do
      {
        ++_Off;
        _First = aoa.op_Increment(ref _First);
      }
      while (_First.op_Inequality(ref _Last));
    }
  }

  internal static void AdvanceBidirectionalIterator(
    ref aoa _Where,
    int _Off,
    cliext.bidirectional_iterator_tag RO_unnamed_parameter2)
  {
    // A positive offset steps forward, a negative one steps backward, and zero does nothing.
    if (0 < _Off)
    {
      do
      {
        aoa iterator = aoa.op_Increment(ref _Where);
        _Where = iterator;
        --_Off;
      }
      while (_Off > 0);
    }
    if (_Off < 0)
    {
      // The step count is held as uint. For example, an offset of -3 gives 3 decrements, and
      // int.MinValue still yields 2147483648 steps after the cast.
      uint num = (uint)-_Off;
      do
      {
        aoa iterator = aoa.op_Decrement(ref _Where);
        _Where = iterator;
        --num;
      }
      while (num > 0U);
    }
  }

  internal static void CountInputNodeRange(
    aoe _First,
    aoe _Last,
    ref int _Off)
  {
    // As in CountRange, this adds to the caller's _Off instead of starting from zero.
    cliext.input_iterator_tag _Category = new cliext.input_iterator_tag((cliext.input_iterator_tag)new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag()));
    CountNodeRangeInput(_First, _Last, ref _Off, _Category);
  }

  internal static void MakeBidirectionalTagFromNode(
    ref cliext.bidirectional_iterator_tag RO_unnamed_parameter1,
    aoe RO_unnamed_parameter2)
  {
    RO_unnamed_parameter1 = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
  }

  internal static void CountNodeRangeInput(
    aoe _First,
    aoe _Last,
    ref int _Off,
    cliext.input_iterator_tag RO_unnamed_parameter3)
  {
    while ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      ++_Off;
      _First = aoe.op_Increment(ref _First);
    }
  }
  internal static void AdvanceNodeIterator(
    ref aoe _Where,
    int _Off)
  {
    cliext.bidirectional_iterator_tag _Category = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
    AdvanceBidirectionalNode(ref _Where, _Off, _Category);
  }
  internal static aoe CopyNodesBackward(
    aoe _First,
    aoe _Last,
    aoe _Dest)
  {
    // Copies from the end toward the front, so the destination may overlap the source on its right
    // side. The returned iterator marks the start of the copied block. For example, copying [a b]
    // into the slots ending at position 5 fills positions 3 and 4 and returns position 3.
    while ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      _Last = aoe.op_Decrement(ref _Last);
      _Dest = aoe.op_Decrement(ref _Dest);
      ref FileAddition local = ref _Last.get_ref();
      ref FileAddition refValToTransfer = ref _Dest.get_ref();
      refValToTransfer = local;
    }
    return _Dest;
  }

  internal static void AdvanceBidirectionalNode(
    ref aoe _Where,
    int _Off,
    cliext.bidirectional_iterator_tag RO_unnamed_parameter2)
  {
    if (0 < _Off)
    {
      do
      {
        aoe iterator = aoe.op_Increment(ref _Where);
        _Where = iterator;
        --_Off;
      }
      while (_Off > 0);
    }
    if (_Off < 0)
    {
      uint num = (uint)-_Off;
      do
      {
        aoe iterator = aoe.op_Decrement(ref _Where);
        _Where = iterator;
        --num;
      }
      while (num > 0U);
    }
  }

  internal static void SwapNodeValues(aoe _Left, aoe _Right)
  {
    // Swaps the stored values in place; the nodes themselves are not relinked.
    ref FileAddition local1 = ref _Right.get_ref();
    ref FileAddition local2 = ref _Left.get_ref();
    FileAddition fileAddition = local2;
    local2 = local1;
    local1 = fileAddition;
  }

  internal static SequenceIterator CopyNodesToBuffer(
    aoe _First,
    aoe _Last,
    SequenceIterator _Dest)
  {
    // Each element is written through the buffer iterator's dereference and then both iterators
    // advance. The caller must ensure the buffer can hold the whole range; MergeAdaptive does this
    // with its _Maxlen check.
    while ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      ref FileAddition local = ref _First.get_ref();
      SequenceIterator.op_PointerDereference(ref _Dest) = local;
      _Dest.op_Increment();
      _First = aoe.op_Increment(ref _First);
    }
    return _Dest;
  }

  internal static aoe MergeAdaptive(
    aoe _First,
    aoe _Mid,
    aoe _Last,
    int _Count1,
    int _Count2,
    SequenceIterator _Tempbuf)
  {
    ContainerRandomAccessIterator<FileAddition> bufferLast1 = default;
    ContainerRandomAccessIterator<FileAddition> bufferFirst1 = default;
    SequenceIterator insertIterator;
    ContainerRandomAccessIterator<FileAddition> bufferLast2 = default;
    ContainerRandomAccessIterator<FileAddition> bufferFirst2 = default;
    // Swaps the order of the adjacent blocks [_First,_Mid) and [_Mid,_Last), placing the block
    // that fits into _Tempbuf while the other block is shifted over its old place. _Count1 and
    // _Count2 must equal the real block lengths. For example, counts 2 and 5 with a buffer of 3
    // take this branch, counts 4 and 3 take the second one, and counts 4 and 5 fall through to the
    // rotation.
    if (_Count1 <= _Count2 && _Count1 <= _Tempbuf._Maxlen())
    {
      SequenceIterator _Dest = _Tempbuf._Init();
      CopyNodesToBuffer(_First, _Mid, _Dest);
      // The forward copy is correct here because the second block moves left onto the front.
      CopyNodeRange(_Mid, _Last, _First);
      _Tempbuf._Last(ref bufferLast1);
      _Tempbuf._First(ref bufferFirst1);
      // The buffered first block is handed to fmm together with _Last, and its result is returned.
      return fmm(bufferFirst1, bufferLast1, _Last);
    }
    if (_Count2 <= _Tempbuf._Maxlen())
    {
      insertIterator = _Tempbuf._Init();
      CopyNodesToBuffer(_Mid, _Last, insertIterator);
      // The backward copy moves the first block right to end at _Last without overwriting elements
      // it has not yet read.
      CopyNodesBackward(_First, _Mid, _Last);
      _Tempbuf._Last(ref bufferLast2);
      _Tempbuf._First(ref bufferFirst2);
      return fmj(bufferFirst2, bufferLast2, _First);
    }
    // When neither block fits the buffer, the rotation is done in place, and _First is advanced
    // past the _Count2 moved elements so that the result marks where the old first block now
    // begins.
    RotateNodeRange(_First, _Mid, _Last);
    AdvanceNodeIterator(ref _First, _Count2);
    return _First;
  }

  internal static void AdvanceRandomAccessIterator(
    ContainerRandomAccessIterator<FileAddition> _Where,
    int _Off)
  {
    // The offset is applied through op_Addition into a temporary, and the temporary is then
    // assigned back with op_Assign.
    ContainerRandomAccessIterator<FileAddition> _Result = default;
    _Where.op_Addition(ref _Result, _Off);
    _Where.op_Assign(_Result);
  }
  internal static void SwapFileAdditions(ref FileAddition _Left, ref FileAddition _Right)
  {
    FileAddition fileAddition = _Left;
    _Left = _Right;
    _Right = fileAddition;
  }
  internal static aoe CopyNodeRange(
    aoe _First,
    aoe _Last,
    aoe _Dest)
  {
    while ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      ref FileAddition local = ref _First.get_ref();
      ref FileAddition refValToTransfer = ref _Dest.get_ref();
      refValToTransfer = local;
      _Dest = aoe.op_Increment(ref _Dest);
      _First = aoe.op_Increment(ref _First);
    }
    return _Dest;
  }

  internal static void RotateNodeRange(
    aoe _First,
    aoe _Mid,
    aoe _Last)
  {
    // When either half is empty, the rotation would change nothing, so it is skipped.
    if ((!_First.equal_to(ref _Mid) ? 1 : 0) != 0 && (!_Mid.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      cliext.bidirectional_iterator_tag _Category = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
      RotateBidirectionalNodes(_First, _Mid, _Last, _Category);
    }
  }
  internal static void MakeRandomAccessTag(
    ref cliext.random_access_iterator_tag RO_unnamed_parameter1,
    ContainerRandomAccessIterator<FileAddition> RO_unnamed_parameter2)
  {
    RO_unnamed_parameter1 = new cliext.random_access_iterator_tag(new cliext.random_access_iterator_tag());
  }
  internal static void AdvanceRandomAccessByTag(
    ContainerRandomAccessIterator<FileAddition> _Where,
    int _Off,
    cliext.random_access_iterator_tag RO_unnamed_parameter2)
  {
    ContainerRandomAccessIterator<FileAddition> _Result = default;
    _Where.op_Addition(ref _Result, _Off);
    _Where.op_Assign(_Result);
  }
  internal static void RotateBidirectionalNodes(
    aoe _First,
    aoe _Mid,
    aoe _Last,
    cliext.bidirectional_iterator_tag RO_unnamed_parameter4)
  {
    // Reversing each half and then the whole range rotates it. For example, [a b | c d e] becomes
    // [b a | e d c], then [c d e a b].
    ReverseBidirectionalRange(_First, _Mid);
    ReverseBidirectionalRange(_Mid, _Last);
    ReverseBidirectionalRange(_First, _Last);
  }

  internal static void ReverseNodeRange(
    aoe _First,
    aoe _Last)
  {
    ReverseBidirectionalRange(_First, _Last);
  }

  internal static aoe IdentityNode(aoe _Iter)
  {
    return _Iter;
  }

  internal static void ReverseBidirectionalRange(
    aoe _First,
    aoe _Last)
  {
    cliext.bidirectional_iterator_tag _Category = new cliext.bidirectional_iterator_tag(new cliext.bidirectional_iterator_tag());
    ReverseBidirectionalImpl(_First, _Last, _Category);
  }
  internal static void ReverseBidirectionalImpl(
    aoe _First,
    aoe _Last,
    cliext.bidirectional_iterator_tag RO_unnamed_parameter3)
  {
    // _Last is decremented before each swap so that it names a real element. The loop stops when
    // the two iterators meet, which leaves the middle element untouched in odd-length ranges. For
    // example, [a b c] swaps a and c once, then stops.
    while ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
    {
      aoe iterator = aoe.op_Decrement(ref _Last);
      _Last = iterator;
      if ((!_First.equal_to(ref _Last) ? 1 : 0) != 0)
      {
        SwapNodeValues(_First, iterator);
        _First = aoe.op_Increment(ref _First);
      }
      else
        break;
    }
  }

  internal static void ForwardToEugB()
  {
    eug();
  }

  internal static void ForwardToFauB()
  {
    fau();
  }

  internal static void ForwardToFavB()
  {
    fav();
  }


  internal static void InitPairValue(
    ref KeyListPair RO_unnamed_parameter1,
    int _Val1,
    List<FileItem> _Val2)
  {
    // Overwrites the target with a new pair holding _Val1 and the given list reference.
    RO_unnamed_parameter1 = new KeyListPair(_Val1, _Val2);
  }

  internal static void ForwardToEugC()
  {
    eug();
  }

  internal static object GetIteratorContainer(IInputIterator<FileItem> _Next) => _Next.container();

  internal static object GetPairIteratorContainer(IInputIterator<GenericPair<int, List<FileItem>>> _Next) => _Next.container();

  internal static void ForwardToFauC()
  {
    fau();
  }

  internal static void ForwardToFavC()
  {
    fav();
  }



  internal static int MessageBox(
    HWND__* hWnd,
    char* lpText,
    char* lpCaption,
    uint uType)
  {
    // A plain pass-through to the wide-character Win32 MessageBoxW.
    return MessageBoxW(hWnd, lpText, lpCaption, uType);
  }

  internal static int CompareString(
    uint Locale,
    uint dwCmpFlags,
    char* lpString1,
    int cchCount1,
    char* lpString2,
    int cchCount2)
  {
    // A plain pass-through to the wide-character Win32 CompareStringW; both lengths and flags are
    // passed unchanged.
    return CompareStringW(Locale, dwCmpFlags, lpString1, cchCount1, lpString2, cchCount2);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsIteratorNonNull(_Iterator_base_secure* t)
  {
    int num;
    // True exactly when the first int of the iterator base is nonzero.
    if (*(int*)t == 0)
      num = 0;
    else
      num = 1;
    return num != 0;
  }

  internal static uint GetHandleValue(MsiHandle* me)
  {
    // The first int of the handle struct is reinterpreted as uint without any range change.
    return (uint)*(int*)me;
  }

  internal static InvalidCharPredicate* InitValidChars(InvalidCharPredicate* RO_this, NativeBlock28B* valid_chars)
  {
    RO_this->valid_chars = valid_chars;
    return RO_this;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsValidChar(InvalidCharPredicate* RO_this, [MarshalAs(UnmanagedType.U2)] char c)
  {
    // Returns true only when iul, searching valid_chars for c from position 0, yields
    // NativeBlock28B.npos; both sides are compared as int.
    return ((int)iul(RO_this->valid_chars, c, 0U) == (int)NativeBlock28B.npos ? 1 : 0) != 0;
  }
  internal static int SafeStringLength(char* psz, uint cchMax, uint* pcchLength)
  {
    int num1 = 0;
    uint num2 = cchMax;
    // Scans at most cchMax characters for a zero terminator. For example, "ab" followed by a
    // terminator with cchMax 5 stops with cchMax at 3 and reports a length of 5 - 3 = 2.
    while (cchMax != 0U && *(ushort*)psz != (ushort)0)
    {
      psz = psz + 1;
      --cchMax;
    }
    // Running out of characters without finding a terminator, including a starting cchMax of 0,
    // gives a negative status, and the reported length is then 0.
    if (cchMax == 0U)
      num1 = -2147024809;
    if (pcchLength != null)
    {
      if (num1 >= 0)
        *pcchLength = num2 - cchMax;
      else
        *pcchLength = 0U;
    }
    return num1;
  }

  internal static int ValidateStringLength(char* pszDest, uint cchDest, uint* pcchDestLength, uint cchMax)
  {
    int num = 0;
    // A capacity of zero or above cchMax is rejected before any scan. The length scan only runs
    // when pcchDestLength is non-null.
    if (cchDest == 0U || cchDest > cchMax)
      num = -2147024809;
    if (pcchDestLength != null)
    {
      if (num >= 0)
        num = SafeStringLength(pszDest, cchDest, pcchDestLength);
      else
        *pcchDestLength = 0U;
    }
    return num;
  }

  internal static int SafeFormatString(
    char* pszDest,
    uint cchDest,
    uint* pcchNewDestLength,
    char* pszFormat,
    sbyte* argList)
  {
    // Leaves room for one terminator, so cchDest must be at least 1; because the arithmetic is
    // unsigned, cchDest - 1 would otherwise wrap.
    uint num1 = cchDest - 1U;
    int num2 = _vsnwprintf(pszDest, num1, pszFormat, argList);
    uint num3;
    int num4;
    if (num2 >= 0 && (uint)num2 <= num1)
    {
      // When the output exactly fills num1 characters, it may lack a terminator, so one is written
      // at position num1.
      if (num2 == (int)num1)
      {
        *(pszDest + num1) = '\0';
        num3 = num1;
      }
      else
        num3 = (uint)num2;
      num4 = 0;
    }
    else
    {
      *(pszDest + num1) = '\0';
      num3 = num1;
      num4 = -2147024774;
    }
    if (pcchNewDestLength != null)
      *pcchNewDestLength = num3;
    return num4;
  }
  internal static RefCounted* ResetRefCount(RefCounted* RO_this)
  {
    *(int*)RO_this = 0;
    return RO_this;
  }
  /// <summary>
  /// Lays out the record as a reference count at offset 0, a null flag at offset 4, and a KeyMi at
  /// offset 8; FieldDataEquals and SetFieldString rely on these same offsets.
  /// </summary>
  internal static MsiFieldData* InitFieldData(
    MsiFieldData* RO_this,
    [MarshalAs(UnmanagedType.U1)] bool isnull)
  {
    *(int*)RO_this = 0;
    *(bool*)((byte*)RO_this + 4) = isnull;
    fsc((KeyMi*)((byte*)RO_this + 8));
    return RO_this;
  }
  internal static void SetFieldString(MsiFieldData* RO_this, NativeBlock28B* str)
  {
    *(bool*)((byte*)RO_this + 4) = iuk(str);
    // The flag at offset 4 is set from iuk(str). The size passed to fnv is itm(str) shifted left
    // by one, which doubles it.
    fnv(RO_this, (byte*)itw(str), itm(str) << 1);
  }
  /// <summary>
  /// Equality checks the flag byte at offset 4 and the KeyMi at offset 8 through hsn; the reference
  /// count at offset 0 is ignored.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool FieldDataEquals(MsiFieldData* RO_this, MsiFieldData* comp) => *((byte*)RO_this + 4) == *((byte*)comp + 4) && hsn((KeyMi*)((byte*)RO_this + 8), (KeyMi*)((byte*)comp + 8));
  /// <summary>
  /// These accessors read fields at fixed byte offsets, so they stay correct only while the native
  /// layouts match those offsets.
  /// </summary>
  internal static uint GetFieldDefFlags(MsiFieldDef* RO_this) => *(uint*)((byte*)RO_this + 48);
  internal static mk* GetTableDefColumns(MsiTableDef* RO_this) => (mk*)((byte*)RO_this + 28);
  internal static NativeBlock28B* GetTableDefName(MsiTableDef* RO_this) => (NativeBlock28B*)RO_this;
  internal static MsiFile* GetTableFile(MsiTable* RO_this) => *(MsiFile**)((byte*)RO_this + 92);
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsEditableTabDirty(EditableMsiFileTab* RO_this) => *((byte*)RO_this + 24) != (byte)0;
  internal static mo* CastSummaryInfo(MsiSummaryInfo* RO_this) => (mo*)RO_this;
  internal static uint GetFileSequence(MsiFile* RO_this) => *(uint*)((byte*)RO_this + 32);
  internal static MsiSummaryInfo* GetFileSummaryInfo(MsiFile* RO_this) => (MsiSummaryInfo*)((byte*)RO_this + 68);
  internal static mr* GetFileVersionInfo(MsiFile* RO_this) => (mr*)((byte*)RO_this + 156);
  internal static void ReleaseMv(mv* RO_this)
  {
    fry((kv*)RO_this);
  }

  internal static void ReleaseMx(mx* RO_this)
  {
    ftb((ListSegment*)RO_this);
  }


  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool RowLess(RowBase* RO_this, RowBase* r)
  {
    // Orders rows by the address that GetNodeValueChecked returns, not by any column content.
    return (nint)GetNodeValueChecked((jo.jp*)RO_this) < (nint)GetNodeValueChecked((jo.jp*)r);
  }

  /// <summary>
  /// Fetches the column pointer at index 0, dereferences it, and returns the KeyMi at offset 8, the
  /// same offset where InitFieldData places one. The row accessors below differ only in the column
  /// index: Component uses columns 0 and 2, Directory and File use 0 and 1, and Media uses 3.
  /// </summary>
  internal static KeyMi* GetComponentFirstKey(ComponentRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 0U) + 8);
  internal static KeyMi* GetComponentSecondKey(ComponentRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 2U) + 8);
  internal static void ApplyChangeDirectory(ComponentRow.change_directory_row* RO_this, ComponentRow* destination)
  {
    // Applies the stored optional value to the field at offset 8 of the destination row; File rows
    // use offset 12 for the same kind of change.
    hvn((yx*)((byte*)destination + 8), (pv*)RO_this);
  }


  internal static KeyMi* GetDirectoryFirstKey(DirectoryRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 0U) + 8);


  internal static KeyMi* GetDirectorySecondKey(DirectoryRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 1U) + 8);
  /// <summary>
  /// Leaves the destination unchanged; the no_operation change exists only to fill the same role as
  /// the real changes.
  /// </summary>
  internal static void ApplyNoOpDirectory(DirectoryRow.no_operation* RO_unnamed_parameter1, DirectoryRow* destination)
  {
  }


  internal static KeyMi* GetFeatureComponentsFirstKey(FeatureComponentsRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 0U) + 8);
  internal static KeyMi* GetFeatureComponentsSecondKey(FeatureComponentsRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 1U) + 8);


  internal static KeyMi* GetFileFirstKey(FileRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 0U) + 8);
  internal static KeyMi* GetFileSecondKey(FileRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 1U) + 8);
  internal static void ApplyNoOpFile(FileRow.no_operation* RO_unnamed_parameter1, FileRow* destination)
  {
  }

  internal static void ApplyChangeFileItem(FileRow.change_file_item* RO_this, FileRow* destination)
  {
    ftj((px*)((byte*)destination + 8), (px*)RO_this);
  }
  internal static void ApplyChangeComponent(FileRow.change_component_row* RO_this, FileRow* destination)
  {
    hvn((yx*)((byte*)destination + 12), (pv*)RO_this);
  }


  internal static KeyMi* GetMediaKey(MediaRow* RO_this) => (KeyMi*)(*(byte**)GetElementAt(GetNodeValueChecked((jo.jp*)RO_this), 3U) + 8);
  internal static void ApplyNoOpMedia(MediaRow.no_operation* RO_unnamed_parameter1, MediaRow* destination)
  {
  }


  /// <summary>
  /// Each index accessor starts from offset 4 of the index object and returns a different typed
  /// view of the same storage.
  /// </summary>
  internal static yz* GetFeatureIndex(FeatureTableIndex* RO_this) => AsYzView((py*)((byte*)RO_this + 4));
  internal static HashTableZe* GetFeatureComponentsIndex(FeatureComponentsTableIndex* RO_this) => AsZeView((IndexQk*)((byte*)RO_this + 4));
  internal static IndexAep* GetFeatureComponentsIndexByKey(FeatureComponentsTableIndex* RO_this) => AsAepView((IndexQk*)((byte*)RO_this + 4));
  internal static ace* GetFeatureComponentsIndexByComponent(FeatureComponentsTableIndex* RO_this) => AsAceView((IndexQk*)((byte*)RO_this + 4));



  /// <summary>
  /// Each accessor returns an index embedded in the broker at a fixed byte offset.
  /// </summary>
  internal static IndexNd* GetDlgFileIndex(DlgToTableBroker* RO_this) => (IndexNd*)((byte*)RO_this + 16);
  internal static IndexNj* GetDlgComponentIndex(DlgToTableBroker* RO_this) => (IndexNj*)((byte*)RO_this + 72);
  internal static IndexArn* GetDlgDirectoryIndex(DlgToTableBroker* RO_this) => (IndexArn*)((byte*)RO_this + 96);
  internal static IndexAru* GetDlgFeatureIndex(DlgToTableBroker* RO_this) => (IndexAru*)((byte*)RO_this + 120);

  internal static void DestroyChangeComponent(FileRow.change_component_row* RO_this)
  {
    // Resets the optional value that the change object holds.
    Reset((pv*)RO_this);
  }

  [SpecialName]
  internal static FileRow.change_component_row* AssignChangeComponent(
    FileRow.change_component_row* RO_this,
    FileRow.change_component_row* m)
  {
    // Copying goes through OptionalAssign on the underlying optional; the method returns the left
    // operand so calls can be chained.
    OptionalAssign((pv*)RO_this, (pv*)m);
    return RO_this;
  }

  internal static void DestroyChangeDirectory(ComponentRow.change_directory_row* RO_this)
  {
    Reset((pv*)RO_this);
  }

  [SpecialName]
  internal static ComponentRow.change_directory_row* AssignChangeDirectory(
    ComponentRow.change_directory_row* RO_this,
    ComponentRow.change_directory_row* m)
  {
    OptionalAssign((pv*)RO_this, (pv*)m);
    return RO_this;
  }
  internal static void DestroyFilename(MsiUtils.Filename* RO_this)
  {
    DestroyString((NativeBlock28B*)RO_this);
  }
  internal static void DestroyChangeFileItem(FileRow.change_file_item* RO_this)
  {
    // The change_file_item holds a handle wrapper, which is released here; GcHandleAssign below
    // copies it.
    FreeHandle((px*)RO_this);
  }


  [SpecialName]
  internal static FileRow.change_file_item* AssignChangeFileItem(
    FileRow.change_file_item* RO_this,
    FileRow.change_file_item* m)
  {
    GcHandleAssign((px*)RO_this, (px*)m);
    return RO_this;
  }
}
