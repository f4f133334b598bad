using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.UltraGauge.Resources
{
	#region GaugePrimitiveMouseEventArgs

	/// <summary>
	/// Event data for a mouse event on a <see cref="Primitive"/>.
	/// </summary>
	public class GaugePrimitiveMouseEventArgs : MouseEventArgs
	{
		private Primitive _Primitive;

		/// <summary>
		/// Initializes a new instance of <see cref="GaugePrimitiveMouseEventArgs"/>
		/// </summary>
		public GaugePrimitiveMouseEventArgs( Primitive primitive, MouseEventArgs e )
			: base( e.Button, e.Clicks, e.X, e.Y, e.Delta )
		{
			this._Primitive = primitive;
		}

		/// <summary>
		/// Returns the primitive under the mouse.
		/// </summary>
		public Primitive Primitive
		{
			get { return this._Primitive; }
		}
	}

	/// <summary>
	/// Handles a mouse event on a <see cref="Primitive"/>.
	/// </summary>
	public delegate void GaugePrimitiveMouseEventHandler( object sender, GaugePrimitiveMouseEventArgs e );

	#endregion // GaugePrimitiveMouseEventArgs

	#region RenderLabelEventArgs

	/// <summary>
	/// Event data for a label about to be rendered.
	/// </summary>
	public class RenderLabelEventArgs : EventArgs
	{
		private Hashtable _Context;
		private string _Text;

		/// <summary>
		/// Initializes a new instance of <see cref="RenderLabelEventArgs"/>
		/// </summary>
		public RenderLabelEventArgs( Hashtable context, string text )
		{
			this._Context = context;
			this._Text = text;
		}

		/// <summary>
		/// Returns the values the label is formatted from.
		/// </summary>
		public Hashtable Context
		{
			get { return this._Context; }
		}

		/// <summary>
		/// Gets or sets the text of the label.
		/// </summary>
		public string Text
		{
			get { return this._Text; }
			set { this._Text = value; }
		}
	}

	/// <summary>
	/// Handles the rendering of a label.
	/// </summary>
	public delegate void RenderLabelEventHandler( object sender, RenderLabelEventArgs e );

	#endregion // RenderLabelEventArgs

	#region RangeEventArgs

	/// <summary>
	/// Event data for a marker entering or leaving a range.
	/// </summary>
	public class RangeEventArgs : EventArgs
	{
		private GaugeRange _Range;
		private GaugeMarker _Marker;

		/// <summary>
		/// Initializes a new instance of <see cref="RangeEventArgs"/>
		/// </summary>
		public RangeEventArgs( GaugeRange range, GaugeMarker marker )
		{
			this._Range = range;
			this._Marker = marker;
		}

		/// <summary>
		/// Returns the range.
		/// </summary>
		public GaugeRange Range
		{
			get { return this._Range; }
		}

		/// <summary>
		/// Returns the marker.
		/// </summary>
		public GaugeMarker Marker
		{
			get { return this._Marker; }
		}
	}

	/// <summary>
	/// Handles a marker entering or leaving a range.
	/// </summary>
	public delegate void RangeEventHandler( object sender, RangeEventArgs e );

	#endregion // RangeEventArgs

	#region MarkerEventArgs

	/// <summary>
	/// Event data for a change of a marker's value.
	/// </summary>
	public class MarkerEventArgs : EventArgs
	{
		private GaugeMarker _Marker;

		/// <summary>
		/// Initializes a new instance of <see cref="MarkerEventArgs"/>
		/// </summary>
		public MarkerEventArgs( GaugeMarker marker )
		{
			this._Marker = marker;
		}

		/// <summary>
		/// Returns the marker.
		/// </summary>
		public GaugeMarker Marker
		{
			get { return this._Marker; }
		}
	}

	/// <summary>
	/// Handles a change of a marker's value.
	/// </summary>
	public delegate void MarkerEventHandler( object sender, MarkerEventArgs e );

	#endregion // MarkerEventArgs

	#region GaugeCollectionItemAddedEventHandler

	internal delegate void GaugeCollectionItemAddedEventHandler( object sender, GaugeCollectionItemAddedEventArgs e );

	#endregion // GaugeCollectionItemAddedEventHandler
}
