/*
 * Tests preset save and load through Infragistics' Serializer. PresetTarget stands in for
 * UltraGauge, exposing its gauges and smoothing mode under UltraGauge's own preset mask. Presets
 * are saved from one target and loaded into another; the test checks that masked properties and
 * the nested gauge, scale, axis and needle come back intact while an unmasked property stays
 * unset. A second test checks when label appearance counts as worth persisting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;
using Infragistics.Shared.Serialization;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinGauge;
using Xunit;

namespace UltraWinGauge.Tests
{
	public class PresetTests
	{
		// Holds what UltraGauge persists, with UltraGauge's own preset mask, so a preset can be taken behind the licence check.
		public class PresetTarget : ISupportPresetSerialization
		{
			private GaugeCollection _Gauges = new GaugeCollection();

			/// <summary>
			/// Content visibility makes the serializer write the collection's members rather than
			/// the collection reference.
			/// </summary>
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
			public GaugeCollection Gauges { get { return this._Gauges; } }

			[DefaultValue( SmoothingMode.Default )]
			public SmoothingMode SmoothingMode { get; set; }

			/// <summary>
			/// A public property left out of the mask, used to prove the mask filters what a preset
			/// carries.
			/// </summary>
			public string NotInTheMask { get; set; }

			public XmlDocument FilterDocument
			{
				get
				{
					// A new document is loaded from the UltraGauge assembly's embedded mask on
					// every get.
					XmlDocument document = new XmlDocument();
					document.Load( typeof( UltraGauge ).Assembly.GetManifestResourceStream( "Infragistics.Win.UltraWinGauge.UltraGaugePresetMask.xml" ) );
					return document;
				}
			}
		}

		[Fact]
		public void PresetCarriesAGaugeItsScaleAxisAndNeedleButOnlyMaskedProperties()
		{
			PresetTarget source = new PresetTarget();
			source.SmoothingMode = SmoothingMode.HighQuality;
			source.NotInTheMask = "left out";
			RadialGauge gauge = source.Gauges.AddRadialGauge();
			gauge.Key = "Speed";
			gauge.Dial.BrushElement = new SolidFillBrushElement( Color.Navy );
			RadialGaugeScale scale = new RadialGaugeScale();
			scale.Axis = new NumericAxis( 0, 200, 20 );
			scale.EndAngle = 270;
			gauge.Scales.Add( scale );
			RadialGaugeNeedle needle = new RadialGaugeNeedle();
			needle.Value = 120.0;
			scale.Markers.Add( needle );

			StringWriter writer = new StringWriter();
			Serializer.SavePreset( source, writer, "name", "description", PresetType.All );
			PresetTarget target = new PresetTarget();
			// The target already holds a gauge, yet after loading exactly one remains, so the
			// loaded gauges replace what was there.
			target.Gauges.AddRadialGauge();
			Serializer.LoadPreset( target, new StringReader( writer.ToString() ), true );

			Assert.Equal( SmoothingMode.HighQuality, target.SmoothingMode );
			Assert.Null( target.NotInTheMask );
			RadialGauge loaded = Assert.IsType<RadialGauge>( Assert.Single( target.Gauges ) );
			Assert.Equal( "Speed", loaded.Key );
			Assert.Equal( Color.Navy, ( (SolidFillBrushElement)loaded.Dial.BrushElement ).Color );
			RadialGaugeScale loadedScale = loaded.Scales[ 0 ];
			Assert.Equal( 270, loadedScale.EndAngle );
			NumericAxis axis = Assert.IsType<NumericAxis>( loadedScale.Axis );
			Assert.Equal( 200, axis.EndValue );
			Assert.Equal( 120.0, loadedScale.Markers[ 0 ].Value );
			// Mapping to an angle confirms the axis and end angle came back. On a 0 to 200 axis
			// with a 0 start and a 270 end, 120 maps to 0.6 * 270 = 162.
			Assert.Equal( 162, loadedScale.Markers[ 0 ].Map( 120.0 ), 6 );
		}

		[Fact]
		public void LabelAppearanceWithOnlyABrushOrAShadowIsPersisted()
		{
			LabelAppearance labels = new LabelAppearance( null );
			// Label appearance with nothing set is not serialized, but setting just a brush, or
			// just making the shadow visible, is enough to be written out.
			Assert.False( labels.ShouldSerialize() );
			labels.BrushElement = new SolidFillBrushElement( Color.Black );
			Assert.True( labels.ShouldSerialize() );

			LinearGaugeScale scale = new LinearGaugeScale();
			Assert.False( scale.ShouldSerializeLabels() );
			scale.Labels.Shadow.Visible = true;
			Assert.True( scale.ShouldSerializeLabels() );
		}
	}
}
