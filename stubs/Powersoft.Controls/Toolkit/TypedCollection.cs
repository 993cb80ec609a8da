// Stand-in for the Powersoft.Controls suite's typed collections: a list with Add/AddRange/Remove that tells its owner of changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Powersoft.Controls.Toolkit
{
    public class TypedCollection<T> : IList<T>
    {
        private readonly List<T> _items = new List<T>();

        public event EventHandler Changed;

        public int Count => _items.Count;

        public bool IsReadOnly => false;

        public T this[int index]
        {
            get => _items[index];
            set
            {
                OnRemoved(_items[index]);
                _items[index] = value;
                OnInserted(value);
                OnChanged();
            }
        }

        public void Add(T item)
        {
            _items.Add(item);
            OnInserted(item);
            OnChanged();
        }

        public void AddRange(T[] items)
        {
            if (items == null)
                return;
            foreach (var item in items)
            {
                _items.Add(item);
                OnInserted(item);
            }
            OnChanged();
        }

        public void Insert(int index, T item)
        {
            _items.Insert(index, item);
            OnInserted(item);
            OnChanged();
        }

        public bool Remove(T item)
        {
            if (!_items.Remove(item))
                return false;
            OnRemoved(item);
            OnChanged();
            return true;
        }

        public void RemoveAt(int index) => Remove(_items[index]);

        public void Clear()
        {
            var old = _items.ToArray();
            _items.Clear();
            foreach (var item in old)
                OnRemoved(item);
            OnChanged();
        }

        public bool Contains(T item) => _items.Contains(item);

        public int IndexOf(T item) => _items.IndexOf(item);

        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();

        protected virtual void OnInserted(T item) { }

        protected virtual void OnRemoved(T item) { }

        protected virtual void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }
}
