// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Bar 的项；增删时所在的 Bar 重排
    /// </summary>
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly Bar _owner;

        internal SubItemsCollection(Bar owner)
        {
            _owner = owner;
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            _owner.ItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            _owner.ItemsChanged();
        }

        protected override void SetItem(int index, BaseItem item)
        {
            base.SetItem(index, item);
            _owner.ItemsChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _owner.ItemsChanged();
        }
    }
}
