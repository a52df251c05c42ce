// Stand-in for DevExpress 8.2 (DevExpress.XtraEditors.Controls.ComboBoxItemCollection): the items
// of a ComboBoxEdit. Once the editor owns the collection, every change goes to its combo box.
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The items that a ComboBoxEdit offers.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly ArrayList pending = new ArrayList();
        private ComboBox owner;

        public int Count
        {
            get { return this.owner != null ? this.owner.Items.Count : this.pending.Count; }
        }

        public object this[int index]
        {
            get { return this.owner != null ? this.owner.Items[index] : this.pending[index]; }
            set
            {
                if (this.owner != null)
                {
                    this.owner.Items[index] = value;
                }
                else
                {
                    this.pending[index] = value;
                }
            }
        }

        public int Add(object item)
        {
            return this.owner != null ? this.owner.Items.Add(item) : this.pending.Add(item);
        }

        public void AddRange(object[] items)
        {
            if (this.owner != null)
            {
                this.owner.Items.AddRange(items);
            }
            else
            {
                this.pending.AddRange(items);
            }
        }

        public void Insert(int index, object item)
        {
            if (this.owner != null)
            {
                this.owner.Items.Insert(index, item);
            }
            else
            {
                this.pending.Insert(index, item);
            }
        }

        public void Remove(object item)
        {
            if (this.owner != null)
            {
                this.owner.Items.Remove(item);
            }
            else
            {
                this.pending.Remove(item);
            }
        }

        public void Clear()
        {
            if (this.owner != null)
            {
                this.owner.Items.Clear();
            }
            else
            {
                this.pending.Clear();
            }
        }

        public bool Contains(object item)
        {
            return this.owner != null ? this.owner.Items.Contains(item) : this.pending.Contains(item);
        }

        public int IndexOf(object item)
        {
            return this.owner != null ? this.owner.Items.IndexOf(item) : this.pending.IndexOf(item);
        }

        public IEnumerator GetEnumerator()
        {
            return this.owner != null ? this.owner.Items.GetEnumerator() : this.pending.GetEnumerator();
        }

        /// <summary>Hands the items to the combo box that shows them from now on.</summary>
        internal void Attach(ComboBox comboBox)
        {
            this.owner = comboBox;
            if (this.pending.Count > 0)
            {
                comboBox.Items.AddRange(this.pending.ToArray());
                this.pending.Clear();
            }
        }
    }
}
