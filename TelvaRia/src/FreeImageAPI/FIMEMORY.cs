using System;

namespace FreeImageAPI
{
    /// <summary>
    /// Defines a memory structure.
    /// </summary>
    [Serializable()]
    public struct FIMEMORY : IComparable, IComparable<FIMEMORY>, IEquatable<FIMEMORY>
    {
        /// <summary>
        /// Internal data pointer.
        /// </summary>
        private IntPtr data;

        /// <summary>
        /// Represents a pointer with value zero.
        /// </summary>
        public static readonly FIMEMORY Zero = new FIMEMORY();

        #region Operators

        /// <summary>
        /// Compares two data pointers.
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns><b>true</b>, if both data pointers are equal, otherwise <b>false</b>.</returns>
        public static bool operator ==(FIMEMORY left, FIMEMORY right)
        {
            // Equality is by pointer value only; two instances are equal when they hold the same
            // address.
            return (left.data == right.data);
        }

        /// <summary>
        /// Compares two data pointers.
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns><b>true</b>, if both data pointers are not equal, otherwise <b>false</b>.</returns>
        public static bool operator !=(FIMEMORY left, FIMEMORY right)
        {
            return (left.data != right.data);
        }

        #endregion

        /// <summary>
        /// Checks, wether the internal pointer is zero.
        /// </summary>
        public bool IsNull
        {
            get
            {
                return (data == IntPtr.Zero);
            }
        }

        /// <summary>
        /// Sets the internal pointer to zero.
        /// </summary>
        public void SetNull()
        {
            // Clears only this copy's field; other copies of the struct keep the old pointer, and
            // nothing is released here.
            data = IntPtr.Zero;
        }

        #region Methods

        /// <summary>
        /// Return a textual representation of the data pointer.
        /// </summary>
        /// <returns>A <see cref="System.String"/> representing the data pointer.</returns>
        public override string ToString()
        {
            return data.ToString();
        }

        /// <summary>
        /// Returns the data pointer as hashcode.
        /// </summary>
        /// <returns><see cref="Int32"/>: The data pointers hashcode.</returns>
        public override int GetHashCode()
        {
            // Hashes the pointer, so equal instances always hash alike.
            return data.GetHashCode();
        }

        /// <summary>
        /// Indicates whether this instance is equal to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance or <b>null</b>.</param>
        /// <returns>
        /// <see langword="true"/> if <i>obj</i> is a data pointer and
        /// equal to this data pointer; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // False for null or any boxed type other than FIMEMORY.
            return (obj is FIMEMORY) && (this == (FIMEMORY)obj);
        }

        /// <summary>
        /// Indicates whether this instance is equal to the specified data
        /// pointer.
        /// </summary>
        /// <param name="other">
        /// A <see cref="FIMEMORY"/> to compare to this instance.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <i>other</i> is equal to this data pointer;
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(FIMEMORY other)
        {
            return (this == other);
        }

        /// <summary>
        /// Compares this instance to a specified object.
        /// </summary>
        /// <param name="obj">An object to compare to this instance or <b>null</b>.</param>
        /// <returns>
        /// Negative integer if this instance is less than <i>obj</i>. Zero, if this instance
        /// equals <i>obj</i>, or if <i>obj</i> has value zero. Otherwise a poistive integer.
        /// </returns>
        /// <exception cref="T:ArgumentException">
        /// <i>obj</i> is not <see langword="null"/> or a <see cref="FIMEMORY"/> object.
        /// </exception>
        public int CompareTo(object obj)
        {
            // Null sorts before every instance, as IComparable expects.
            if (obj == null)
                return 1;
            if (!(obj is FIMEMORY))
                throw new ArgumentException("obj");
            return CompareTo((FIMEMORY)obj);
        }

        /// <summary>
        /// Compares this instance to a specified data pointer.
        /// </summary>
        /// <param name="other">The <see cref="FIMEMORY"/> to compare to this instance.</param>
        /// <returns>
        /// Negative integer if this instance is less than <i>obj</i>. Zero, if this instance
        /// equals <i>obj</i>, or if <i>obj</i> has value zero. Otherwise a poistive integer.
        /// </returns>
        public int CompareTo(FIMEMORY other)
        {
            // Widening to long compares addresses numerically with the same code on 32-bit and
            // 64-bit processes.
            return ((long)data).CompareTo((long)other.data);
        }

        #endregion
    }
}
