using System;

namespace Drareno.Printing.Data
{
    /// <summary>
    /// Extends the <see cref="RData"/> type with <see cref="String"/> ID's 
    /// and integer order numbers.
    /// These two are needed when sorting <see cref="RData"/>.
    /// There is no straight forward and unambigous semantic on how to use 
    /// these properties, so they're up to the application itself to 
    /// define on how to use them.
    /// </summary>
    public abstract class ROrderedData : RData, IComparable
    {
        private string _id;
        private int _ord;

        #region Ctor & Dtor
        public ROrderedData() : base()
        {
        }

        /// <summary>
        /// The base constructor copies the name and fields, and Id and Order are copied here.
        /// </summary>
        public ROrderedData(ROrderedData orig) : base(orig)
        {
            SetIntern(orig);
        }
        #endregion

        #region Get & Set
        /// <summary>
        /// Gets or sets the ID of this <see cref="RData"/>
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the order number of this <see cref="RData"/>
        /// </summary>
        public int Order
        {
            get { return _ord; }
            set { _ord = value; }
        }

        private bool IsEmptyId
        {
            // A null, empty or "0" id counts as no id. That switches Equals to identity and
            // GetHashCode to 0.
            get { return ((_id == null) || (_id.Length < 1) || _id == "0"); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Can be overwritten to provide sorting of all fields belonging to an RData impl.
        /// </summary>
        public virtual void Sort()
        {
        }
        #endregion

        #region IComparable Members
        /// <summary>
        /// Compares the Order of this ROrderedData instance to the Order of another
        /// ROrderedData instance with the same type. The sign of the return value
        /// reflects the return value of <c>Order.CompareTo()</c>.
        /// </summary>
        /// <param name="obj">An ROrderedData instance (must have the same type) to compare to</param>
        /// <returns>-1 if this instance is smaller; 0 if it is equal and 1 if it is greater</returns>
        public int CompareTo(object obj)
        {
            ROrderedData tmp = obj as ROrderedData;
            if (tmp == null)
            {
                // A null argument also ends up here and throws.
                throw new ArgumentException("Can't compare different types");
            }
            // Only the sign is kept, so the result is always -1, 0 or 1. For example, Orders 3 and
            // 7 give -1.
            return Math.Sign(this.Order - tmp.Order);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            ROrderedData tmp = obj as ROrderedData;
            if (tmp == null)
            {
                return false;
            }

            // Without an id, equality falls back to reference identity.
            if (IsEmptyId)
            {
                return (this == tmp);
            }
            // With an id, two items are equal when their ids match, whatever their Order, name or
            // fields.
            return this._id.Equals(tmp.Id);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override int GetHashCode()
        {
            // All items without an id share hash 0, which stays consistent with Equals. Since the
            // hash follows Id, Id must not change while the item is a key in a hashed collection.
            if (IsEmptyId)
            {
                return 0;
            }

            return _id.GetHashCode();
        }
        #endregion

        #region IAssignable Member
        /// <summary>
        /// Sets this <see cref="ROrderedData"/> instance to reference the properties 
        /// of the specified <see cref="ROrderedData"/> object.
        /// </summary>
        /// <param name="orig">The ROrderedData (an <see cref="ROrderedData"/> type) to assign to this <see cref="ROrderedData"/>.</param>
        private void SetIntern(ROrderedData orig)
        {
            this.Id = orig.Id;
            this.Order = orig.Order;
        }

        /// <summary>
        /// Sets this <see cref="ROrderedData"/> instance to referece the properties 
        /// of the specified <see cref="ROrderedData"/> object.
        /// </summary>
        /// <param name="orig">The RData (an <see cref="RData"/> type) to assign to this <see cref="RData"/>.</param>
        public override void Set(object orig)
        {
            // Only another ROrderedData is accepted here. A plain RData is ignored, even though
            // RData.Set would take it.
            ROrderedData r = orig as ROrderedData;

            if (r != null)
            {
                // Holding Changing across base.Set suppresses its notice, so Id and Order are
                // copied too before a single notice is sent.
                bool changing = Changing;

                Changing = true;

                base.Set(orig);

                SetIntern(r);

                if (!changing)
                {
                    Changing = false;
                    OnChanged(this);
                }
            }
        }
        #endregion
    }
}
