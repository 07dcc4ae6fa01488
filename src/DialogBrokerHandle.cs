using System;

/// <summary>
/// Owns the File Manager's broker in native memory; reset frees it, and a handle that was reset
/// holds null.
/// </summary>
unsafe class DialogBrokerHandle : IDisposable
{
    private InstEdNET.DlgToTableBroker* _ptr;

    public DialogBrokerHandle(InstEdNET.DlgToTableBroker* ptr)
    {
        _ptr = ptr;
    }

    public InstEdNET.DlgToTableBroker* get()
    {
        return _ptr;
    }

    public InstEdNET.DlgToTableBroker* op_MemberSelection()
    {
        return _ptr;
    }

    public void reset()
    {
        InstEdNET.DlgToTableBroker* ptr = _ptr;
        _ptr = null;
        if (ptr != null)
        {
            Module1.delete(ptr);
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            reset();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
