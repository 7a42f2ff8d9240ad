/*
 * A singly linked node with one value and at most one child. AddChild replaces any existing child
 * and returns the new node, so calls can be chained down the list.
 */
namespace VellaDor.Utilities
{
    public class LinkedList<T>
    {
        public T data;
        public LinkedList<T> child;

        public LinkedList(T data)
        {
            this.data = data;
            this.child = null;
        }

        public LinkedList<T> AddChild(LinkedList<T> node)
        {            
            child = node;
            return node;
        }
    }
}
