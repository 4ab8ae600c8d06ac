using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;

using Drareno.Drawing;

namespace Drareno.Printing.Data
{
    /// <summary>
    /// Represents a generic collection of data. It can be used to
    /// keep track of arbitrary data - i.e. data that is not known or
    /// even forseen at compile time.
    /// Basically, an <c>RData</c> is a named collection of <c>RField</c>s
    /// of which the field names are also known only at at runtime.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class RData : IAssignable
    {
        #region Members
        private FieldList _fields;
        private string _name;

        private RData _parent;
        /// <summary>
        /// While true, OnChanged does not pass notices to the parent. Bulk operations set it, then
        /// send one notice when they finish.
        /// </summary>
        private bool _changing;
        #endregion

        #region Ctor & Dtor
        /// <summary>
        /// Initializes a new instance of the <see cref="RData"/> class.
        /// </summary>
        public RData()
        {
            _fields = new FieldList();
            _name = "";

            _parent = null;
            _changing = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RData"/> class.
        /// </summary>
        /// <param name="orig">The <see cref="RData"/> to copy properties from</param>
        public RData(RData orig)
        {
            _fields = new FieldList();

            // Each field of orig becomes a new RField, so the copy and the original share no field
            // objects. The closing notice goes nowhere because a new record has no parent yet.
            SetIntern(orig);
        }

        /// <summary>
        /// Returns a copy (i.e. a deep clone) of this <see cref="RData"/>.
        /// </summary>
        /// <returns>A copy of this <see cref="RData"/></returns>
        public abstract RData Copy();
        #endregion

        #region Get & Set
        /// <summary>
        /// Gets or sets a value indicating whether this RData is currently changing
        /// its internal state (i.e. it changes some of it public properties).
        /// </summary>
        protected bool Changing
        {
            get { return _changing; }
            set { _changing = value; }
        }

        /// <summary>
        /// Gets or sets the containing <see cref="RData"/> (parent).
        /// </summary>
        internal RData Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// Gets or sets the name of this <see cref="RData"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets a collection of the <see cref="RData"/>'s <see cref="RField"/>s.
        /// </summary>
        public IFieldCollection Fields
        {
            // The live field list is returned, not a copy.
            get { return _fields; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="RData"/> has any <see cref="RField"/>s.
        /// </summary>
        public bool FieldsEmpty
        {
            get { return (_fields.Count < 1); }
        }

        /// <summary>
        /// Gets the type of this <see cref="RData"/>
        /// </summary>
        public Type Type
        {
            get { return this.GetType(); }
        }
        #endregion

        #region Public Methods: Events
        /// <summary>
        /// Called when this <see cref="RData"/>'s internal state has changed.
        /// If the <see cref="RData"/> has a <see cref="Parent"/>, the <c>OnChanged</c>
        /// method of the Parent is called.
        /// </summary>
        /// <param name="source">The object that triggered the Changed event</param>
        internal virtual void OnChanged(object source)
        {
            // Changes made while Changing is set are not passed up. The operation that set it
            // reports once at the end, with itself as source.
            if ((!Changing) && (_parent != null))
            {
                _parent.OnChanged(source);
            }
        }
        #endregion

        #region Public Methods: Management
        /// <summary>
        /// Replaces the contents of the field list with copies of the given fields.
        /// </summary>
        /// <param name="fields">Collection of fields</param>
        internal void SetFields(ICollection fields)
        {
            // The previous flag is kept so that a call nested inside Set or another bulk change
            // neither clears the flag early nor sends its own notice. Only the outermost call
            // notifies.
            bool changing = Changing;

            Changing = true;

            // The list is cleared directly, so the removed fields raise no notices of their own.
            _fields.Clear();
            if (fields != null)
            {
                // Every element must be an RField, or the foreach cast throws. A null collection
                // just leaves the list empty.
                foreach (RField field in fields)
                {
                    // AddField replaces by descriptor, so when two incoming fields share a
                    // descriptor only the later one is kept.
                    this.AddField(new RField(field));
                }
            }

            if (!changing)
            {
                Changing = false;
                OnChanged(this);
            }
        }

        /// <summary>
        /// A missing key yields a default-constructed StringRef rather than null.
        /// </summary>
        protected StringRef LookupToString(string key)
        {
            RField f = LookupField(key);
            if (f != null)
            {
                return new StringRef(f.Value);
            }

            return new StringRef();
        }
        #endregion

        #region IAssignable Members
        /// <summary>
        /// Sets this <see cref="RData"/> instance to reference the properties of the 
        /// specified <see cref="RData"/> object.
        /// </summary>
        /// <param name="orig">The RData (an <see cref="RData"/> type) to assign to this <see cref="RData"/>.</param>
        private void SetIntern(RData orig)
        {
            this.Name = orig.Name;

            SetFields(orig.Fields);
        }

        /// <summary>
        /// Sets this <see cref="RData"/> instance to referece the properties of the 
        /// specified <see cref="RData"/> object.
        /// </summary>
        /// <param name="orig">The RData (an <see cref="RData"/> type) to assign to this <see cref="RData"/>.</param>
        public virtual void Set(object orig)
        {
            // A null argument, or one that is not an RData, is ignored and raises no notice.
            RData d = orig as RData;
            if (d != null)
            {
                bool changing = Changing;

                Changing = true;

                SetIntern(d);

                if (!changing)
                {
                    Changing = false;
                    OnChanged(this);
                }
            }
        }

        /// <summary>
        /// Clears this <see cref="RData"/>.
        /// Calls <see cref="OnChanged"/> when done.
        /// </summary>
        public virtual void Clear()
        {
            bool changing = Changing;

            // The name is reset outside the Changing block. The Name setter raises no notice, so
            // only the one at the end is sent.
            Name = "";

            Changing = true;

            // This loop walks backwards because RemoveField shrinks the list. Going forwards would
            // skip the field that moves into the freed index.
            for (int i = _fields.Count - 1; i >= 0; i--)
            {
                RField field = _fields[i];
                RemoveField(field);
            }

            if (!changing)
            {
                Changing = false;
                OnChanged(this);
            }
        }
        #endregion

        #region Get & Set: Field Management
        /// <summary>
        /// Queries and returns an <see cref="RField"/> from this <see cref="RData"/>.
        /// Each field has its own unique descriptor (key).
        /// Returns <c>null</c> if the specified key was not found.
        /// </summary>
        /// <param name="name">The name (descriptor) of the field to look for.</param>
        /// <returns>The <see cref="RField"/> reference</returns>
        public RField LookupField(string name)
        {
            // This is a linear search with case-sensitive ordinal comparison, and the first field
            // with that descriptor wins.
            foreach (RField field in _fields)
            {
                if (field.Descriptor == name)
                {
                    return field;
                }
            }

            return null;
        }

        /// <summary>
        /// Adds a new <see cref="RField"/> to this <see cref="RData"/>.
        /// A field with the same descriptor is replaced.
        /// </summary>
        /// <param name="field">An <see cref="RField"/> to add to this <see cref="RData"/></param>
        public void AddField(RField field)
        {
            // Adding the same field already held under its descriptor does nothing and raises no
            // notice. A different field with that descriptor is swapped out.
            if ((field != null) && (!ContainsField(field)))
            {
                RField f = LookupField(field.Descriptor);
                if (f != null)
                {
                    _fields.Remove(f);
                }

                _fields.Add(field);
                OnChanged(field);
            }
        }

        /// <summary>
        /// Checks if this <see cref="RData"/> contains the specified <see cref="RField"/>.
        /// </summary>
        /// <param name="field">The <see cref="RField"/> to look for.</param>
        /// <returns><c>true</c> if the <see cref="RField"/> was found; otherwise, <c>false</c>.</returns>
        public bool ContainsField(RField field)
        {
            // more like a ReferencesField...
            return ((field != null) && (LookupField(field.Descriptor) == field));
        }

        /// <summary>
        /// Removes the specified <see cref="RField"/> from this <see cref="RData"/>.
        /// </summary>
        /// <param name="field">The <see cref="RField"/> to remove</param>
        public void RemoveField(RField field)
        {
            if (ContainsField(field))
            {
                // A field not held by this record is ignored and raises no notice.
                _fields.Remove(field);
                OnChanged(field);
            }
        }
        #endregion
    }
}
