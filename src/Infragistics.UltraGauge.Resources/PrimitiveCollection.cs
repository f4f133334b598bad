using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Collection of Primitives each of which represent a spatial component of
	/// a custom gauge element.
	/// </summary>
	public class PrimitiveCollection : GaugeCollectionBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PrimitiveCollection"/> 
		/// class.
		/// </summary>
		public PrimitiveCollection()
			: this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrimitiveCollection"/> 
		/// class with the specified gauge component.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal PrimitiveCollection(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		#endregion // Constructors

		#region Public Members
		/// <summary>
		/// Adds a Primitive to the collection.
		/// </summary>
		/// <param name="primitive"></param>
		public virtual int Add(Primitive primitive)
		{
			return AddItem(primitive);
		}

        /// <summary>
        /// Inserts a new primitive into the collection just before the specified primitive
        /// </summary>
        /// <param name="primitiveToInsert"></param>
        /// <param name="beforePrimitive"></param>
        public virtual void InsertBefore(Primitive primitiveToInsert, Primitive beforePrimitive)
        {
            // Inserting at the index of beforePrimitive moves it and every item after it up by
            // one, so the new item lands directly before it.
            int index = this.IndexOf(beforePrimitive);
            this.Insert(index, primitiveToInsert);
        }       
        /// <summary>
        /// Inserts a new primitive into the collection at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <param name="primitive"></param>
        public virtual void Insert(int index, Primitive primitive)
        {
            InsertItem(index, primitive);
        }
		/// <summary>
		/// Indexer.
		/// </summary>
		public virtual Primitive this[int index]
		{
			set
			{
				SetItem(index, value);
			}
			get
			{
				// An item that is not a Primitive comes back as null rather than throwing.
				return GetItem(index) as Primitive;
			}
		}

		/// <summary>
		/// Adds an array of Primitives to the collection.
		/// </summary>
		/// <param name="primitives"></param>
		public virtual void AddRange(Primitive[] primitives)
		{
			AddItems(primitives);
		}
		#endregion // Public Members

		#region Methods
		#region Protected/Internal/Private/..
		/// <summary>
		/// Responsible for invalidating area occupied by or associated with this object
		/// </summary>
		protected override void Invalidate()
		{
		}
		#endregion // Private/Internal

		#region FromKey
		/// <summary>
		/// Returns a primitive based on its key.
		/// </summary>
		/// <param name="key"></param>
		public virtual Primitive FromKey(string key)
		{
			// A match that is not a Primitive comes back as null.
			return base.FromKey(key) as Primitive;
		}
		#endregion // FromKey

		#region Reverse
		/// <summary>
		/// Reverses the order of the specified collection.
		/// </summary>
		/// <param name="original"></param>
		public static PrimitiveCollection Reverse(PrimitiveCollection original)
		{
			// The result has no gauge component and holds the same Primitive instances, not
			// clones, so both collections share the same objects. A null original throws, and an
			// empty one gives an empty result.
			PrimitiveCollection reversed = new PrimitiveCollection();
			// Walks from the last index down to 0; for example, items a, b, c are added as c, b,
			// a.
			for (int i = original.Count - 1; i >= 0; i--)
				reversed.Add(original[i]);
			return reversed;
		}
		#endregion // Reverse


		#endregion // Methods
	}
}
