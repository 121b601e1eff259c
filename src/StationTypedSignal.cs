/*
 * A typed event signal that keeps callbacks in a linked list in registration order and invokes
 * each one with a value on Dispatch. Each handle carries a remaining dispatch count, where -1
 * means unlimited. Counted handles drop out of the list once their count reaches zero. Removal
 * matches by delegate equality and by default removes only the first match.
 */
using System.Collections.Generic;
using UnityEngine;

public class StationTypedSignal<T>
{
    public LinkedList<StationTypedSignalHandle> callbackList;

    public delegate void SignalTypedCallback(T value);

    public class StationTypedSignalHandle
    {
        public SignalTypedCallback callback;
        /// <summary>
        /// A value of -1 means unlimited; any other value is the number of dispatches left.
        /// </summary>
        public int dispatchCount;

        public StationTypedSignalHandle(SignalTypedCallback callback, int count = -1)
        {
            this.callback = callback;
            this.dispatchCount = count;
        }
    }
    
    public StationTypedSignal()
    {
       this.callbackList = new LinkedList<StationTypedSignalHandle>();
    }

    public void AddSingleCallback(SignalTypedCallback callback)
    {
        this.callbackList.AddLast(new StationTypedSignalHandle(callback, 1));
    }

    public void AddCountedCallback(SignalTypedCallback callback, int count)
    {
        // Counts of zero or less are ignored, and nothing is registered.
        if (count > 0)
            this.callbackList.AddLast(new StationTypedSignalHandle(callback, count));
    }

    public void AddCallback(SignalTypedCallback callback)
    {
        this.callbackList.AddLast(new StationTypedSignalHandle(callback));
    }

    public bool HasCallback(SignalTypedCallback callback)
    {
        foreach(StationTypedSignalHandle handle in this.callbackList)
        {
            if (handle.callback == callback)
                return true;
        }

        return false;
    }

    public void RemoveCallback(SignalTypedCallback callback, bool removeAll = false)
    {
        var node = this.callbackList.First;
        LinkedListNode<StationTypedSignalHandle> nextNode = null;

        while(node != null)
        {
            // Next is read before removing, because a removed node no longer links to its
            // successor.
            nextNode = node.Next;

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
        // Passes default(T), e.g. null for reference types or 0 for int.
        Dispatch(default(T));
    }

    public void Dispatch(T value)
    {
        var node = this.callbackList.First;
        LinkedListNode<StationTypedSignalHandle> nextNode = null;

        while (node != null)
        {
            // Capturing the next node first lets the current node be removed after its callback
            // runs. A count of 2 runs twice: it goes from 2 to 1 on the first dispatch, then from
            // 1 to 0 on the second, when the handle is removed.
            nextNode = node.Next;

            var handle = node.Value;

            handle.callback(value);

            if (handle.dispatchCount != -1)
            {
                handle.dispatchCount--;

                if (handle.dispatchCount <= 0)
                    this.callbackList.Remove(node);
            }

            node = nextNode;
        }
    }
}
