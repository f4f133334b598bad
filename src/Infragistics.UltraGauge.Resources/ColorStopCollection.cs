using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of <see cref="ColorStop"/>object used in creating color gradients.
	/// </summary>
	/// <remarks>
	/// <p class="body"><see cref="ColorStopCollection"/> objects define color stops used to blend colors used in creating color gradients.</p>
	/// </remarks>
	[Editor( "Infragistics.UltraGauge.Resources.Editor.ColorStopCollectionEditor, " + AssemblyRef.GaugeDesignDll, typeof( UITypeEditor ) )]
	public class ColorStopCollection : GaugeCollectionBase
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ColorStopCollection( )
			: this( null )
		{
		}

		/// <summary>
		/// The gauge component may be null, as the public constructor passes. It can be set later
		/// through SetComponent.
		/// </summary>
		protected internal ColorStopCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) { }

		/// <summary>
		/// Indexer for the collection to access a <see cref="ColorStop"/> at a particular index.
		/// </summary>
		public ColorStop this[ int index ]
		{
			// An entry that is not a ColorStop comes back as null rather than throwing.
			get { return this.GetItem( index ) as ColorStop; }
			set { this.SetItem( index, value ); }
		}

		/// <summary>
		/// Adds a <see cref="ColorStop"/> to the collection and returns the index.
		/// </summary>
		/// <param name="colorStop">The <see cref="ColorStop"/> to add.</param>
		/// <returns>The index where the <see cref="ColorStop"/> was added.</returns>
		public int Add( ColorStop colorStop )
		{
			return AddItem( colorStop );
		}

        /// <summary>
        /// Adds a <see cref="ColorStop"/> to the collection.
        /// </summary>
        /// <param name="color">The color to use for the <see cref="ColorStop"/>.</param>
        /// <param name="stop">The stop to use for the <see cref="ColorStop"/>.</param>
        /// <returns>The index the <see cref="ColorStop"/> was added at.</returns>
        public int Add( Color color, float stop )
        {
            ColorStop colorStop = new ColorStop();
            colorStop.Color = color;
            colorStop.Stop = stop;
            return this.Add( colorStop );
        }

        /// <summary>
        /// Adds a <see cref="ColorStop"/> to the collection and uses the color from the previous and next <see cref="ColorStop"/> to determine the appropriate value.
        /// </summary>
        /// <param name="stop">The stop to use for the <see cref="ColorStop"/>.</param>
        /// <returns>The index the <see cref="ColorStop"/> was added at.</returns>
        public int Add(float stop)
        {
            ColorStop colorStop = new ColorStop();
            colorStop.Stop = stop;

            // The stop is added at the end and then sorted by Stop, so its index is only known
            // after the sort.
            this.AddItem(colorStop);

            this.Sort();
            int index = this.IndexOf(colorStop);

            // A stop at either end has only one neighbour, so it keeps the color a new ColorStop
            // starts with. The first stop added to an empty collection always returns here.
            if (index == 0 || index == this.Count - 1)
            {
                return index;
            }

            ColorStop startStop = this[index - 1];
            ColorStop endStop = this[index + 1];
            float range = endStop.Stop - startStop.Stop;
            // Equal neighbour stops give a zero range. The ratio is then 0 and the start color is
            // used instead of dividing by zero. For example, neighbours at 0.2 and 0.6 with stop
            // 0.3 give a ratio of 0.25.
            float ratio = range == 0 ? 0 : (stop - startStop.Stop) / range;
            // After the sort the neighbours bracket the stop, so the ratio is within 0..1 and each
            // channel lies between the two neighbours' values. The byte cast truncates: with a
            // ratio of 0.25, R going from 0 to 203 gives 50.75, which becomes 50.
            byte newA = (byte)( startStop.Color.A + ratio * (endStop.Color.A - startStop.Color.A) );
            byte newR = (byte)( startStop.Color.R + ratio * (endStop.Color.R - startStop.Color.R) );
            byte newG = (byte)( startStop.Color.G + ratio * (endStop.Color.G - startStop.Color.G) );
            byte newB = (byte)( startStop.Color.B + ratio * (endStop.Color.B - startStop.Color.B) );

            colorStop.Color = Color.FromArgb(newA, newR, newG, newB);

            return index;
        }

		/// <summary>
		/// Returns the index of a given <see cref="ColorStop"/>.
		/// </summary>
		/// <param name="colorStop">The <see cref="ColorStop"/> to search for.</param>
		/// <returns>The index of the <see cref="ColorStop"/>.</returns>
		public int IndexOf( ColorStop colorStop )
		{
			return List.IndexOf( colorStop );
		}

		/// <summary>
		/// Removes a given <see cref="ColorStop"/> from the collection,
		/// </summary>
		/// <param name="colorStop">The <see cref="ColorStop"/> to remove.</param>
		public void Remove( ColorStop colorStop )
		{
			List.Remove( colorStop );
		}

		/// <summary>
		/// Returns an array of all the indexes in the array.
		/// </summary>
		/// <returns>An array of all the indexes in the array.</returns>
		public virtual Color[] GetColorArray()
		{
			Color[] colorArray = new Color[ this.Count ];
			for ( int i = 0; i < this.Count; ++i )
			{
				colorArray[ i ] = this[ i ].Color;
			}
			return colorArray;
		}

		/// <summary>
		/// Returns an array of all the stops in the array.
		/// </summary>
		/// <returns>An array of all the stops in the array.</returns>
		public virtual float[] GetStopArray()
		{
			float[] stopArray = new float[ this.Count ];
			for ( int i = 0; i < this.Count; ++i )
			{
				stopArray[ i ] = this[ i ].Stop;
			}
			return stopArray;
		}

		/// <summary>
		/// Returns a color blend based on the stops in the collection.
		/// </summary>
		/// <returns>A color blend based on the stops in the collection.</returns>
		public virtual ColorBlend GetColorBlend()
		{
			// A ColorBlend's Positions must start at 0 and end at 1, and Fix stretches the end
			// stops to those values. A single stop passes through unchanged because Fix ignores
			// collections with fewer than two stops.
			ColorStopCollection copy = this.Clone( ) as ColorStopCollection;
			copy.Fix( );
			return new ColorBlend
			{
				Colors = copy.GetColorArray( ),
				Positions = copy.GetStopArray( )
			};
		}

		/// <summary>
		/// Fixes this collection where a collection that does not have a stop at zero or one would have the lowest stop set to zero and the highest stop set to one.
		/// </summary>
		public virtual void Fix()
		{
			// With one stop, the lowest and highest would be the same object and would end with
			// Stop 1.
			if ( this.Count < 2 )
				return;

			ColorStop zero = null;
			ColorStop one = null;

			foreach ( ColorStop stop in this )
			{
				// Strict comparisons keep the first of several equal extremes, so only that one
				// moves. Inner stops are not rescaled: 0.2, 0.5, 0.8 becomes 0, 0.5, 1.
				if ( zero == null || zero.Stop > stop.Stop )
				{
					zero = stop;
				}
				if ( one == null || one.Stop < stop.Stop )
				{
					one = stop;
				}
			}
			zero.Stop = 0;
			one.Stop = 1;

			// Moving the extremes can break the order. For example, 2, 3, 4 becomes 0, 3, 1, so
			// the list is sorted again.
			this.Sort( );
		}

		/// <summary>
		/// Sorts this instance.
		/// </summary>
		public virtual void Sort( )
		{
			this.List.Sort( ColorStopComparer.Instance );
		}

		/// <summary>
		/// Returns a table with the <see cref="ColorStop.Color"/> and <see cref="ColorStop.Stop"/> values.
		/// </summary>
		public virtual DataTable GetTable()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add( "Color", typeof( Color ) );
			dt.Columns.Add( "Stop", typeof( float ) );

			for ( int i = 0; i < this.Count; ++i )
			{
				dt.Rows.Add( this[ i ].Color, this[ i ].Stop );
			}
			return dt;
		}


		/// <summary>
		/// Returns the <see cref="ColorStop"/> with the specified key.
		/// </summary>
		public virtual new ColorStop FromKey(string key)
		{
			return base.FromKey(key) as ColorStop;
		}


		#region Nested Type - ColorStopComparer

		private class ColorStopComparer : IComparer
		{
			public static ColorStopComparer Instance { get { return _Instance; } }
			private static ColorStopComparer _Instance = new ColorStopComparer( );

			#region IComparer Members

			int IComparer.Compare( object a, object b )
			{
				var x = a as ColorStop;
				var y = b as ColorStop;
				// The same instance, or any entry that is not a ColorStop, compares as equal.
				if ( a == b || x == null || y == null )
					return 0;

				// Math.Sign is used because casting a float difference such as 0.3 straight to int
				// would give 0 and treat distinct stops as equal.
				return Math.Sign( x.Stop - y.Stop );
			}

			#endregion //IComparer Members
		}

		#endregion //Nested Type - ColorStopComparer
	}
}
