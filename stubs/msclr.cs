// Stand-in for msclr's gcroot slot: a place in native memory whose first 32 bits hold a GCHandle
// to a managed object (the host is a 32-bit program). Module1 reads and writes it through int*.
namespace msclr
{
	internal struct NativeRef
	{
	}
}
