using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a strongly typed collection of <see cref="GaugeCollectionObject"/> objects.
	/// </summary>
	[TypeConverter( typeof( System.ComponentModel.TypeConverter ) )]
	public abstract class GaugeCollectionBase : GaugeAppearanceObject, IList, ICloneable
	{
        #region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="GaugeCollectionBase"/>
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		protected GaugeCollectionBase( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
        {
		}

		#endregion // Constructor

        #region Private Members

		private ArrayList _List = new ArrayList();

		#endregion Private Members

		#region Methods

		/// <summary>
		/// Returns a <see cref="GaugeCollectionObject"/> with the specified <paramref name="key"/>.
		/// </summary>
		/// <param name="key">The key relating to the object.</param>
		/// <returns>The object with the specified key if found. Null if the object is not found.</returns>
		protected virtual GaugeCollectionObject FromKey( string key )
		{
			foreach ( GaugeCollectionObject o in this )
			{
				if ( o.Key == key )
					return o;
			}
			return null;
		}

		/// <summary>
		/// Reverses the order of the elements in the collection.
		/// </summary>
		public virtual void Reverse()
		{
			this.List.Reverse();
		}

		/// <summary>
		/// Copies the elements of the collection into a new <paramref name="type"/> array
		/// </summary>
		/// <param name="type">Specifies the new <see cref="Type"/>.</param>
		/// <returns>A <see cref="GaugeCollectionBase"/> based array of type <paramref name="type"/>.</returns>
		public virtual object ToArray( Type type )
		{
			return this.List.ToArray( type );
		}

		#endregion //Methods

		#region ICollection Implementation

		#region Properties

		/// <summary>
		/// Returns the internal list used by the collection.
		/// </summary>
		protected virtual ArrayList List
		{
			get
			{
				return _List;
			}
		}

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		[Browsable( false )]
		public virtual int Count
		{
			get
			{
				return this.List.Count;
			}
		}

		bool System.Collections.ICollection.IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return this.List.SyncRoot;
			}
		}

		#endregion // Properties
		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.List.GetEnumerator();
		}

		#endregion IEnumerable Members

		#endregion // ICollection Implementation

		#region IList Implementation

		#region Methods

		/// <summary>
		/// Removes all the elements in the collection.
		/// </summary>
		public virtual void Clear()
		{
			this.List.Clear();

			this.Invalidate();
		}

		int System.Collections.IList.Add( object item )
		{
			return this.AddItem( item as GaugeCollectionObject );
		}

		/// <summary>
		/// Returns the index of the specified <paramref name="obj"/> parameter if it
		/// exists in the collection.
		/// </summary>
		/// <param name="obj">Item whose index should be returned.</param>
		/// <returns>Returns -1 if the item is not found.</returns>
		public int IndexOf( GaugeCollectionObject obj )
		{
			return this.List.IndexOf( obj );
		}

		/// <summary>
		/// Returns true if the collection contains the specified <paramref name="obj"/>, false otherwise.
		/// </summary>
		public bool Contains( GaugeCollectionObject obj )
		{
			return this.List.Contains( obj );
		}

		bool System.Collections.IList.Contains( object item )
		{
			return this.Contains( item as GaugeCollectionObject );
		}

		int System.Collections.IList.IndexOf( object item )
		{
			return this.IndexOf( item as GaugeCollectionObject );
		}

		#endregion Methods
		#region Properties

		object System.Collections.IList.this[ int index ]
		{
			get
			{
				return this.List[ index ];
			}
			set
			{
				this.SetItem( index, value as GaugeCollectionObject );
			}
		}

		bool System.Collections.IList.IsFixedSize
		{
			get
			{
				return this.List.IsFixedSize;
			}
		}

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return this.List.IsReadOnly;
			}
		}

		#endregion Properties
		#region Methods

		/// <summary>
		/// Copies the elements of the collection into an array
		/// </summary>
		/// <param name="array">Array to copy to.</param>
		/// <param name="index">Position in the array to start copying from.</param>
		public virtual void CopyTo( System.Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		void System.Collections.IList.Insert( int index, object value )
		{
			this.InsertItem( index, value as GaugeCollectionObject );
		}

		void System.Collections.IList.Remove( object item )
		{
			this.Remove( item as GaugeCollectionObject );
		}

		/// <summary>
		/// Removes an item at a particular index.
		/// </summary>
		/// <param name="index">The position of the item in the collection.</param>
		public virtual void RemoveAt( int index )
		{
			this.List.RemoveAt( index );

			this.Invalidate();
		}

		#endregion // Methods
		
		#endregion // IList Implementation

		#region IWidgetCollection Members

		/// <summary>
		/// Removes the specified item from the collection.
		/// </summary>
		/// <param name="obj"></param>
		protected new void Remove( GaugeCollectionObject obj )
		{
			this.List.Remove( obj );

			this.Invalidate();
		}

		/// <summary>
		/// Inserts the specified item at the specified position in the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="obj"></param>
		protected virtual void InsertItem( int index, GaugeCollectionObject obj )
		{
			if ( obj != null )
			{
				this.List.Insert( index, obj );
				obj.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="obj"></param>
		protected virtual int AddItem( GaugeCollectionObject obj )
		{
			if ( obj != null )
			{
				int index = this.List.Add( obj );
				this.OnItemAdded( obj );

				if ( this.GaugeComponent != null )
					obj.SetComponent( this.GaugeComponent );

				this.Invalidate();

				return index;
			}
			return -1;
		}

		/// <summary>
		/// Adds a group of items to the collection.
		/// </summary>
		/// <param name="objs"></param>
		protected virtual void AddItems( GaugeCollectionObject[] objs )
		{
			if ( objs == null )
				return;

			foreach ( GaugeCollectionObject obj in objs )
			{
				this.AddItem( obj );
			}
		}

		/// <summary>
		/// Gets the item at the specified position.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected virtual GaugeCollectionObject GetItem( int index )
		{
			if ( index < this.List.Count )
				return this.List[ index ] as GaugeCollectionObject;
			return null;
		}

		/// <summary>
		/// Sets the item at the specified position.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="obj"></param>
		protected virtual void SetItem( int index, GaugeCollectionObject obj )
		{
			if ( obj != null )
			{
				this.List[ index ] = obj;
				obj.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}

		}

		#endregion IWidgetCollection Members

		#region ICloneable Members

		object System.ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a clone of the collection
		/// </summary>
		/// <returns>A <see cref="GaugeCollectionBase"/></returns>
		public virtual GaugeCollectionBase Clone()
		{
			ConstructorInfo constructor = GetType().GetConstructor( new Type[] { typeof( IGaugeComponent ) } );
			GaugeCollectionBase clone;
			if ( constructor != null )
				clone = constructor.Invoke( new object[] { GaugeComponent } ) as GaugeCollectionBase;
			else
			{
				constructor = GetType().GetConstructor( new Type[] {  } );
				if ( constructor != null )
					clone = constructor.Invoke( new object[] {} ) as GaugeCollectionBase;
				else
					clone = null;
			}

			if ( clone != null )
			{
				// Create copies of the items in the collection rather than copies of the references
				// to the items.
				//
				for ( int i = 0; i < this.Count; i++ )
				{
					GaugeCollectionObject obj = this.GetItem( i );
					if ( null != obj )
						clone.AddItem( obj.OnClone() );
				}

				return clone;
			}
			return null;
		}

		#endregion ICloneable

		#region SetComponent Method

		/// <summary>
		/// Sets the associated <see cref="IGaugeComponent"/>.
		/// </summary>
		/// <param name="gaugeComponent">Specifies the <see cref="IGaugeComponent"/>.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );
			
			foreach ( object o in this )
			{
				GaugeAppearanceObject ao = o as GaugeAppearanceObject;
				if ( ao != null )
					ao.SetComponent( gaugeComponent );
			}
		}
		#endregion // SetComponent Method

		#region ToString Method

		/// <summary>
		/// Returns a text summary.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if ( this.Count == 1 )
				return this.Count + " Item";
			return this.Count + " Items";
		}

		#endregion ToString Method
		
		#region ShouldSerialize
		
		internal override bool ShouldSerialize()
		{
			return null != _List && _List.Count > 0 ;
		}
		#endregion ShouldSerialize

		#region Reset
        /// <summary>
        /// This method is used by the designer and will reset the collection to it's default values by clearing the collection..
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void Reset() 
		{ 
			this.Clear(); 
		}
		#endregion Reset

        #region ItemAdded

		internal event GaugeCollectionItemAddedEventHandler ItemAdded;

		/// <summary>
		/// Occurs when the Add method has been called.
		/// </summary>
		protected virtual void OnItemAdded(GaugeCollectionObject item)
		{
			if (null != ItemAdded)
				this.ItemAdded(this, new GaugeCollectionItemAddedEventArgs(item));
		}

        #endregion // ItemAdded
	}

    #region GaugeCollectionItemAddedEventArgs

	internal class GaugeCollectionItemAddedEventArgs : EventArgs
	{
		#region Private Member

		private GaugeCollectionObject _Item;

		#endregion // Private Member
		
		#region Constructor

		internal GaugeCollectionItemAddedEventArgs(GaugeCollectionObject item)
		{
			this._Item = item;
		}

		#endregion // Constructor

		#region Properties

        /// <summary>
        /// Returns the item that triggered the event.
        /// </summary>
		public virtual GaugeCollectionObject Item { get { return this._Item; } }

		#endregion // Properties
	}

	#endregion GaugeCollectionItemAddedEventArgs
}
