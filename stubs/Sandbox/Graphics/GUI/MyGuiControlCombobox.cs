// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiControlCombobox: a drop-down list of keyed items, one of them selected.
using System.Collections.Generic;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public class MyGuiControlCombobox : MyGuiControlBase
    {
        public delegate void ItemSelectedDelegate();

        public class Item
        {
            public long Key;
            public string Value;
        }

        private readonly List<Item> _items = new List<Item>();
        private int _selectedIndex = -1;

        public MyGuiControlCombobox(Vector2? position = null)
            : base(position)
        {
        }

        public event ItemSelectedDelegate ItemSelected;

        public void AddItem(long key, string value)
        {
            _items.Add(new Item { Key = key, Value = value });
        }

        /// <summary>Drops every item and the selection; raises nothing.</summary>
        public void ClearItems()
        {
            _items.Clear();
            _selectedIndex = -1;
        }

        public int GetItemsCount()
        {
            return _items.Count;
        }

        public Item GetItemByIndex(int index)
        {
            return _items[index];
        }

        /// <summary>-1 when nothing is selected.</summary>
        public int GetSelectedIndex()
        {
            return _selectedIndex;
        }

        /// <summary>-1 when nothing is selected.</summary>
        public long GetSelectedKey()
        {
            return _selectedIndex < 0 ? -1 : _items[_selectedIndex].Key;
        }

        /// <summary>An unknown key changes nothing.</summary>
        public void SelectItemByKey(long key, bool sendEvent = true)
        {
            int index = _items.FindIndex(i => i.Key == key);
            if (index < 0)
            {
                return;
            }

            _selectedIndex = index;
            if (sendEvent)
            {
                ItemSelected?.Invoke();
            }
        }
    }
}
