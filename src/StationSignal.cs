/*
 * Keeps an ordered list of parameterless callbacks, each wrapped in a handle that carries how many
 * dispatches it has left, and calls them all on Dispatch. The Add methods append handles and the
 * Remove methods unlink them by delegate equality. Dispatch counts finite handles down and unlinks
 * each one that reaches zero, so a callback added with AddSingleCallback runs on exactly one
 * dispatch.
 */
using System.Collections.Generic;

/// <summary>
/// StationTypedSignal without a value. Callbacks run in the order they were added. A count of -1
/// keeps a handle until it is removed.
/// </summary>
public class StationSignal
{
    public LinkedList<StationSignalHandle> callbackList;

    public delegate void SignalCallback();

    public class StationSignalHandle
    {
        public SignalCallback callback;
        public int dispatchCount;

        public StationSignalHandle(SignalCallback callback, int count = -1)
        {
            this.callback = callback;
            this.dispatchCount = count;
        }
    }

    public StationSignal()
    {
        this.callbackList = new LinkedList<StationSignalHandle>();
    }

    public void AddSingleCallback(SignalCallback callback)
    {
        this.callbackList.AddLast(new StationSignalHandle(callback, 1));
    }

    public void AddCountedCallback(SignalCallback callback, int count)
    {
        // A zero or negative count adds nothing, which also keeps the endless -1 from being passed
        // in through this method.
        if (count > 0)
            this.callbackList.AddLast(new StationSignalHandle(callback, count));
    }

    public void AddCallback(SignalCallback callback)
    {
        this.callbackList.AddLast(new StationSignalHandle(callback));
    }

    public bool HasCallback(SignalCallback callback)
    {
        foreach (StationSignalHandle handle in this.callbackList)
        {
            // Delegates compare by target and method, so the same method bound to another instance
            // does not match.
            if (handle.callback == callback)
                return true;
        }

        return false;
    }

    public void RemoveCallback(SignalCallback callback, bool removeAll = false)
    {
        var node = this.callbackList.First;
        LinkedListNode<StationSignalHandle> nextNode = null;

        while (node != null)
        {
            nextNode = node.Next;

            // Without removeAll, only the first match is removed.
            if (node.Value.callback == callback)
            {
                this.callbackList.Remove(node);

                if (!removeAll)
                    break;
            }

            node = nextNode;
        }
    }

    public void RemoveAllCallbacks()
    {
        this.callbackList.Clear();
    }

    public void Dispatch()
    {
        var node = this.callbackList.First;
        LinkedListNode<StationSignalHandle> nextNode = null;

        while (node != null)
        {
            // Next is read first because removing this node from the list clears its links.
            nextNode = node.Next;

            var handle = node.Value;

            handle.callback();

            // Handles with -1 never count down; the others are removed once used up.
            if (handle.dispatchCount != -1)
            {
                // Example: AddCountedCallback(cb, 2) runs cb on two dispatches, the count going 2
                // to 1 and then 1 to 0, after which the handle is removed.
                handle.dispatchCount--;

                if (handle.dispatchCount <= 0)
                    this.callbackList.Remove(node);
            }

            node = nextNode;
        }
    }
}
