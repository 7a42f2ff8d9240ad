/*
 * Keeps an ordered, duplicate-free set of callbacks and invokes them all on demand. There are four
 * variants, for zero to three arguments. Each variant pairs a linked list, which fixes the call
 * order, with a dictionary from each delegate to its list node. The dictionary lets Add reject a
 * repeat and lets Remove unlink a node without scanning. Call walks the list from the front and
 * passes the given arguments to every handler.
 */
using System;
using System.Collections.Generic;

namespace TMPro
{
public class FastAction
{
     LinkedList<Action> delegates = new LinkedList<Action>();
    
    /// <summary>
    /// Maps each registered delegate to its node in delegates, so both collections must always
    /// change together. Keys compare by delegate equality, so the same method on the same target is
    /// the same key.
    /// </summary>
    Dictionary<System.Action, LinkedListNode<System.Action>> lookup = new Dictionary<Action, LinkedListNode<Action>>();


    public void Add(System.Action rhs)
    {
        // A repeated Add is ignored, so a handler runs at most once per Call however often it is
        // added. A null handler makes the dictionary throw.
        if (lookup.ContainsKey(rhs))
            return;
        lookup[rhs] = delegates.AddLast(rhs);
    }
    public void Remove(System.Action rhs)
    {
        LinkedListNode<Action> node;
        // Removing a handler that was never added, or was already removed, does nothing.
        if (lookup.TryGetValue(rhs, out node))
        {
            lookup.Remove(rhs);
            delegates.Remove(node);
        }
    }
    public void Call()
    {
        for (LinkedListNode<Action> current = delegates.First, next = null;
                        current != null; current = next)
        {
            // The next node is read before invoking, so a handler that removes itself during Call
            // does not cut the walk short.
            next = current.Next;
            current.Value();
        }
    }
}
/// <summary>
/// Same scheme as the parameterless version, with one argument passed to every handler.
/// </summary>
public class FastAction<A>
{
    private LinkedList<Action<A>> delegates = new LinkedList<Action<A>>();
    private Dictionary<Action<A>, LinkedListNode<Action<A>>> lookup = new Dictionary<Action<A>, LinkedListNode<Action<A>>>();
    public void Add(Action<A> rhs)
    {
        if (lookup.ContainsKey(rhs))
            return;
        lookup[rhs] = delegates.AddLast(rhs);
    }
    public void Remove(System.Action<A> rhs)
    {
        LinkedListNode<Action<A>> node;
        if (lookup.TryGetValue(rhs, out node))
        {
            lookup.Remove(rhs);
            delegates.Remove(node);
        }
    }
    public void Call(A a)
    {
        for (LinkedListNode<Action<A>> current = delegates.First, next = null;
                        current != null; current = next)
        {
            next = current.Next;
            current.Value(a);
        }
    }
}
public class FastAction<A, B>
{
    private LinkedList<Action<A, B>> delegates = new LinkedList<Action<A, B>>();
    private Dictionary<Action<A, B>, LinkedListNode<Action<A, B>>> lookup = new Dictionary<Action<A, B>, LinkedListNode<Action<A, B>>>();
    public void Add(Action<A, B> rhs)
    {
        if (lookup.ContainsKey(rhs))
            return;
        lookup[rhs] = delegates.AddLast(rhs);
    }
    public void Remove(System.Action<A, B> rhs)
    {
        LinkedListNode<Action<A, B>> node;
        if (lookup.TryGetValue(rhs, out node))
        {
            lookup.Remove(rhs);
            delegates.Remove(node);
        }
    }
    public void Call(A a, B b)
    {
        for (LinkedListNode<Action<A, B>> current = delegates.First, next = null;
                        current != null; current = next)
        {
            next = current.Next;
            current.Value(a, b);
        }
    }
}
public class FastAction<A, B,C>
{
    private LinkedList<Action<A, B,C>> delegates = new LinkedList<Action<A, B,C>>();
    private Dictionary<Action<A, B,C>, LinkedListNode<Action<A, B,C>>> lookup = new Dictionary<Action<A, B,C>, LinkedListNode<Action<A, B,C>>>();
    public void Add(Action<A, B, C> rhs)
    {
        if (lookup.ContainsKey(rhs))
            return;
        lookup[rhs] = delegates.AddLast(rhs);
    }
    public void Remove(System.Action<A, B, C> rhs)
    {
        LinkedListNode<Action<A, B, C>> node;
        if (lookup.TryGetValue(rhs, out node))
        {
            lookup.Remove(rhs);
            delegates.Remove(node);
        }
    }
    public void Call(A a, B b,C c)
    {
        for (LinkedListNode<Action<A, B,C>> current = delegates.First, next = null;
                        current != null; current = next)
        {
            next = current.Next;
            current.Value(a, b,c);
        }
    }
}
}
