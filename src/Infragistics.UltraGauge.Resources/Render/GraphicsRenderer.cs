/*
 * Draws a scene of gauge primitives onto a GDI+ Graphics. Render stores the target surface in a
 * field, walks the scene in order, and dispatches each primitive to its Draw overload or, for a
 * GraphicsContext, to Apply, which changes clipping and smoothing for everything drawn after it.
 * When the designer's selected object matches a primitive's element, a red dashed rectangle is
 * drawn around that primitive after the whole scene. Shapes with a brush go through FillPath,
 * which applies relative clip bounds, relative placement and rotation by transforming the path in
 * place and then undoing those changes. Strokes that carry their own brush reuse the same logic
 * through DrawPath.
 */
using System;

namespace Infragistics.UltraGauge.Resources.Render
{
	internal sealed class GraphicsRenderer : RendererBase
	{
		/// <summary>
		/// Target surface, set only while Render runs and cleared afterwards; every Draw, Apply and
		/// FillPath call depends on it being set.
		/// </summary>
		System.Drawing.Graphics _Graphics;

		#region Graphics
		System.Drawing.Graphics Graphics
		{
			get { return this._Graphics; }
			set { this._Graphics = value; }
		} 
		#endregion Graphics

		#region Draw
		public void Render(PrimitiveCollection scene, System.Drawing.Graphics graphics, bool designMode)
		{
			this.Graphics = graphics;
			// Locking on the Graphics object keeps two renders aimed at the same surface from
			// interleaving their state changes.
			lock (this.Graphics)
			{
				Win.UltraWinGauge.UltraGauge ultraGauge = scene.GaugeComponent as Win.UltraWinGauge.UltraGauge;

				Primitive highlight = null;

				// Scene order is drawing order, and each GraphicsContext affects only the
				// primitives after it. If several primitives belong to the selected element, the
				// last one becomes the highlight.
				foreach (Primitive primitive in scene)
				{
					if (primitive.Element != null && ultraGauge != null &&
						ultraGauge.DesignInteraction.SelectedObject ==
						primitive.Element)
					{
						highlight = primitive;
					}

					// A primitive that matches none of these types is skipped without drawing.
					if (primitive is Box)
						Draw((Box)primitive);
					else if (primitive is Ellipse)
						Draw((Ellipse)primitive);
					else if (primitive is Wedge)
						Draw((Wedge)primitive);
					else if (primitive is Line)
						Draw((Line)primitive);
					else if (primitive is Polygon)
						Draw((Polygon)primitive);
					else if (primitive is Text)
						Draw((Text)primitive);
					else if (primitive is Arc)
						Draw((Arc)primitive);
					else if (primitive is Path)
						Draw((Path)primitive);
					else if (primitive is GraphicsContext)
						Apply((GraphicsContext)primitive);
				}

				// The highlight is drawn after every primitive so it stays on top.
				try
				{
					if (highlight != null)
					{
						// Anti-aliasing is switched off so the dashed outline is drawn without
						// smoothing.
						this.Graphics.SmoothingMode =
							System.Drawing.Drawing2D.SmoothingMode.None;

						using (System.Drawing.Pen pen = new System.Drawing.Pen(
							System.Drawing.Color.Red))
						{
							// Inset alignment keeps the pen inside the rectangle instead of
							// centring it on the edge.
							pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;

							pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

							if (highlight is Box)
							{
								System.Drawing.Drawing2D.GraphicsPath path =
									((Box)highlight).GetGraphicsPath();

								if (path != null)
								{
									// The outline is cut to the clip area shrunk by one pixel on
									// each side, e.g. a clip of (0, 0, 100, 100) becomes (1, 1,
									// 98, 98), so all four edges stay inside the visible area.
									System.Drawing.Rectangle bounds =
										System.Drawing.Rectangle.Truncate(
										path.GetBounds());

									bounds.Intersect(System.Drawing.Rectangle.Inflate(
										System.Drawing.Rectangle.Truncate(this.Graphics.ClipBounds), -1, -1));

									this.Graphics.DrawRectangle(pen, bounds);
									// Paths from GetGraphicsPath are disposed here after use,
									// unlike a Path primitive's own GraphicsPath further down.
									path.Dispose();
								}
							}
							else if (highlight is Ellipse)
							{
								System.Drawing.Rectangle bounds =
									((Ellipse)highlight).Bounds;

								if (RendererBase.Validate(bounds))
									this.Graphics.DrawRectangle(pen, bounds);
							}
							else if (highlight is Wedge)
							{
								System.Drawing.Drawing2D.GraphicsPath path =
									((Wedge)highlight).GetGraphicsPath();

								if (path != null)
								{
									System.Drawing.Rectangle bounds =
										System.Drawing.Rectangle.Round(path.GetBounds());

									// Only the top edge is pulled into the clip area: bounds with
									// top -10 and height 50 against a clip top of 0 become top 0
									// and height 50 - (0 - (-10)) = 40.
									if (bounds.Top < this.Graphics.ClipBounds.Top)
									{
										int height = bounds.Height - ((int)this.Graphics.ClipBounds.Top - bounds.Top);
										bounds = new System.Drawing.Rectangle(bounds.X, (int)this.Graphics.ClipBounds.Top,
											bounds.Width, height);
									}

									this.Graphics.DrawRectangle(pen, bounds);
									path.Dispose();
								}
							}
							else if (highlight is Line)
							{
							}
							else if (highlight is Polygon)
							{
								// A temporary path is built only to measure the polygon's bounding
								// box.
								using (System.Drawing.Drawing2D.GraphicsPath path =
								   new System.Drawing.Drawing2D.GraphicsPath())
								{
									path.AddPolygon(((Polygon)highlight).Points);

									this.Graphics.DrawRectangle(pen,
										System.Drawing.Rectangle.Round(
										path.GetBounds()));
								}
							}
							else if (highlight is Text)
							{
								this.Graphics.DrawRectangle(pen, ((Text)highlight).Bounds);
							}
							else if (highlight is Arc)
							{
								System.Drawing.Drawing2D.GraphicsPath path =
									((Arc)highlight).GetGraphicsPath();

								if (path != null)
								{
									// The outline is intersected with the clip area. Inflate with
									// a negative value shrinks both opposite sides, so an outline
									// flush with the right or bottom clip edge loses one pixel on
									// each side in that direction. Validate then rejects an empty
									// intersection.
									System.Drawing.Rectangle bounds =
										System.Drawing.Rectangle.Truncate(
										System.Drawing.RectangleF.Intersect(path.GetBounds(),
										this.Graphics.ClipBounds));

									if (bounds.Right == (int)this.Graphics.ClipBounds.Right)
										bounds.Inflate(-1, 0);

									if (bounds.Bottom == (int)this.Graphics.ClipBounds.Bottom)
										bounds.Inflate(0, -1);

									if (RendererBase.Validate(bounds))
										this.Graphics.DrawRectangle(pen, bounds);
									path.Dispose();
								}
							}
							else if (highlight is Path)
							{
								// This GraphicsPath belongs to the Path primitive, so it is not
								// disposed here.
								System.Drawing.Drawing2D.GraphicsPath path =
									((Path)highlight).GraphicsPath;

								if (path != null)
								{
									this.Graphics.DrawRectangle(pen,
										System.Drawing.Rectangle.Round(path.GetBounds()));
								}
							}
						}
					}
				}
				catch (OverflowException)
				{
					// ignore this exception as when design interactions are
					// handled we don't want to do/show any adorners
				}
			}

			// Drops the reference to the caller's surface once the scene is done.
			this.Graphics = null;
		} 

		#region Box
		/// <summary>
		/// The path from GetGraphicsPath is filled and then stroked, and it is disposed at the end
		/// of the using block.
		/// </summary>
		protected override void Draw(Box box)
		{
			if (!Validate(box.Bounds))
				return;

			using (System.Drawing.Drawing2D.GraphicsPath path = box.GetGraphicsPath())
			{
				if (path == null)
					return;

				this.FillPath(box.BrushElement, box.Bounds, path);

				if (box.StrokeElement != null)
					using (System.Drawing.Pen pen = box.StrokeElement.GetPen(box.Bounds))
						if (pen != null)
						{
							System.Drawing.Drawing2D.SmoothingMode smooth =
								this.Graphics.SmoothingMode;

							// A one-pixel dashed stroke is drawn with smoothing off, and the
							// previous mode is restored afterwards so later primitives are
							// unaffected.
							bool changeSmoothingMode = box.StrokeElement.Thickness == 1 &&
								box.StrokeElement.DashStyle != System.Drawing.Drawing2D.DashStyle.Solid;

							if (changeSmoothingMode)
								this.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

							// A stroke with its own brush goes through DrawPath, so the brush gets
							// the same relative placement as a fill; otherwise the pen is used as
							// it is.
							if (box.StrokeElement.BrushElement != null)
								this.DrawPath(box.StrokeElement.BrushElement, box.Bounds,
									pen, path);
							else
							{
								this.Graphics.DrawPath(pen, path);
							}

							if (changeSmoothingMode)
								this.Graphics.SmoothingMode = smooth;

						}
			}
		}
		#endregion Box

		#region Ellipse
		/// <summary>
		/// The path is used for the fill and for a brush-based stroke, while a plain stroke draws
		/// the ellipse directly.
		/// </summary>
		protected override void Draw(Ellipse ellipse)
		{
			if (!Validate(ellipse.Bounds))
				return;

			using (System.Drawing.Drawing2D.GraphicsPath path =
				new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddEllipse(ellipse.Bounds);

				this.FillPath(ellipse.BrushElement, ellipse.Bounds, path);

				if (ellipse.StrokeElement != null)
					using (System.Drawing.Pen pen = ellipse.StrokeElement.GetPen(ellipse.Bounds))
						if (pen != null)
						{
							if (ellipse.StrokeElement.BrushElement != null)
								this.DrawPath(ellipse.StrokeElement.BrushElement, ellipse.Bounds,
									pen, path);
							else
								this.Graphics.DrawEllipse(pen, ellipse.Bounds);
						}
			}
		}
		#endregion Ellipse

		#region Wedge
		protected override void Draw(Wedge wedge)
		{
			if (!Validate(wedge.Bounds))
				return;

			// A wedge with a zero sweep is skipped.
			if (wedge.EndAngle - wedge.StartAngle == 0)
				return;

			using (System.Drawing.Drawing2D.GraphicsPath path =
				wedge.GetGraphicsPath())
			{
				if (path != null)
				{
					this.FillPath(wedge.BrushElement, wedge.Bounds, path);

					if (wedge.StrokeElement != null)
						using (System.Drawing.Pen pen = wedge.StrokeElement.GetPen(wedge.Bounds))
							if (pen != null)
							{
								if (wedge.StrokeElement.BrushElement != null)
									this.DrawPath(wedge.StrokeElement.BrushElement, wedge.Bounds,
										pen, path);
								else
									this.Graphics.DrawPath(pen, path);
							}
				}
			}
		}
		#endregion Wedge

		#region Line
		/// <summary>
		/// Lines are only stroked, never filled, and their pen is requested without bounds.
		/// </summary>
		protected override void Draw(Line line)
		{
			if (!Validate(line.P1) || !Validate(line.P2))
				return;

			if (line.StrokeElement != null)
				using (System.Drawing.Pen pen = line.StrokeElement.GetPen())
					if (pen != null)
						this.Graphics.DrawLine(pen, line.P1, line.P2);
		}
		#endregion Line

		#region Polygon
		protected override void Draw(Polygon polygon)
		{
			// Validate rejects a null point array, so this also guards AddPolygon.
			if (!Validate(polygon.Points))
				return;

			using (System.Drawing.Drawing2D.GraphicsPath path =
				new System.Drawing.Drawing2D.GraphicsPath())
			{
				path.AddPolygon(polygon.Points);

				// The polygon has no stored bounds, so its path's bounding box serves as the
				// reference rectangle for the brushes and pen.
				System.Drawing.RectangleF bounds =
					path.GetBounds();

				this.FillPath(polygon.BrushElement, bounds, path);

				if (polygon.StrokeElement != null)
					using (System.Drawing.Pen pen = polygon.StrokeElement.GetPen(bounds))
						if (pen != null)
						{
							if (polygon.StrokeElement.BrushElement != null)
								this.DrawPath(polygon.StrokeElement.BrushElement, bounds,
									pen, path);
							else
								this.Graphics.DrawPath(pen, path);
						}
			}
		}
		#endregion Polygon

		#region Text
		/// <summary>
		/// Text is drawn only when it has a brush.
		/// </summary>
		protected override void Draw(Text text)
		{
			if (text.BrushElement != null)
			{
				System.Drawing.Rectangle bounds;
				System.Drawing.PointF center;
				// A non-empty size means Bounds is the layout box. An empty size means
				// Bounds.Location is the text centre and the box is measured, e.g. centre (100,
				// 50) with text of 40x12 gives (80, 44, 40, 12).
				if (text.Bounds.Size != System.Drawing.Size.Empty)
				{
					bounds = text.Bounds;
					center = Geometry.CenterOf(bounds);
				}
				else
				{
					center = text.Bounds.Location;

					System.Drawing.SizeF textSize = Platform.GetStringSizePixels(text.TextString, text.Font);

					bounds = System.Drawing.Rectangle.Round(new System.Drawing.RectangleF(
						center.X - textSize.Width / 2.0f,
						center.Y - textSize.Height / 2.0f,
						textSize.Width, textSize.Height));
				}

				// A degenerate box is skipped, such as one computed from int.MinValue coordinates
				// or one with a non-positive size.
				if (bounds.Left == int.MinValue ||
					bounds.Top == int.MinValue ||
					bounds.Width <= 0 ||
					bounds.Height <= 0)
					return;

				float rotationAngle = (float)text.RotationAngle;

				// The state saved here is restored at the end, undoing the clip and rotation
				// applied below.
				System.Drawing.Drawing2D.GraphicsState gState = 
					this.Graphics.Save();

				// SetClip with a rectangle replaces the current clip, including one set by a
				// GraphicsContext, until the state is restored. In pixel mode the clip offsets are
				// added to the box and a zero width or height means the full box. In percent mode,
				// with a 200x100 box, left 10 and width 50 give x = left + 20 and width 100, and a
				// zero size means 100%.
				if (text.BrushElement.RelativeClipBounds != System.Drawing.Rectangle.Empty)
				{
					float width = text.BrushElement.RelativeClipBounds.Width;
					float height = text.BrushElement.RelativeClipBounds.Height;
					System.Drawing.RectangleF rect;
					if (text.BrushElement.RelativeClipBoundsMeasure == Measure.Pixels)
					{
						if (width == 0)
							width = bounds.Width;
						if (height == 0)
							height = bounds.Height;
						rect = new System.Drawing.RectangleF(
							bounds.Left + text.BrushElement.RelativeClipBounds.Left,
							bounds.Top + text.BrushElement.RelativeClipBounds.Top,
							width, height);
					}
					else
					{
						if (width == 0)
							width = 100;
						if (height == 0)
							height = 100;
						rect = new System.Drawing.RectangleF(
							bounds.Left + (bounds.Width * (text.BrushElement.RelativeClipBounds.Left / 100f)),
							bounds.Top + (bounds.Height * (text.BrushElement.RelativeClipBounds.Top / 100f)),
							bounds.Width * (width / 100), 
							bounds.Height * (height / 100));
					}

					this.Graphics.SetClip(rect);
				}

				System.Drawing.RectangleF relativeRect = (System.Drawing.RectangleF)bounds;
				// RelativeBounds moves and scales the layout box about its top-left corner. In
				// percent mode a box of (0, 0, 200, 100) with X 10 and width 50 becomes x 20 and
				// width 100. In pixel mode the width and height are target sizes in pixels, and a
				// zero width or height becomes 100 pixels.
				if (text.BrushElement.RelativeBounds != System.Drawing.Rectangle.Empty)
				{
					using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
					{
						int width;
						if (text.BrushElement.RelativeBounds.Width == 0)
							width = 100;
						else
							width = text.BrushElement.RelativeBounds.Width;

						int height;
						if (text.BrushElement.RelativeBounds.Height == 0)
							height = 100;
						else
							height = text.BrushElement.RelativeBounds.Height;

						// Matrix operations here are prepended, so a point is first shifted to the
						// box origin, then scaled, then offset, and finally shifted back.
						matrix.Translate(bounds.Left, bounds.Top);
						if (text.BrushElement.RelativeBoundsMeasure == Measure.Percent)
						{
							matrix.Translate(
								text.BrushElement.RelativeBounds.X * (bounds.Width / 100f),
								text.BrushElement.RelativeBounds.Y * (bounds.Height / 100f));
							matrix.Scale((float)width / (float)100,
								(float)height / (float)100);
						}
						else
						{
							matrix.Translate(text.BrushElement.RelativeBounds.X, 
								text.BrushElement.RelativeBounds.Y);
							float xScale = ((float)width / bounds.Width);
							float yScale = ((float)height / bounds.Height);
							matrix.Scale(xScale, yScale);
						}
						matrix.Translate(-bounds.Left, -bounds.Top);
						System.Drawing.PointF[] transformPoints = new System.Drawing.PointF[]
							{
								new System.Drawing.PointF(bounds.Left, bounds.Top),
								new System.Drawing.PointF(bounds.Right, bounds.Top),
								new System.Drawing.PointF(bounds.Left, bounds.Bottom),
								new System.Drawing.PointF(bounds.Right, bounds.Bottom)
							};
						// The new rectangle is taken from the transformed top-left, top-right and
						// bottom-left corners.
						matrix.TransformPoints(transformPoints);
						relativeRect = new System.Drawing.RectangleF(transformPoints[0].X,
							transformPoints[0].Y,
							transformPoints[1].X - transformPoints[0].X,
							transformPoints[2].Y - transformPoints[0].Y);
						bounds = new System.Drawing.Rectangle(
							(int)relativeRect.X, (int)relativeRect.Y,
							(int)relativeRect.Width, (int)relativeRect.Height);
						// The centre is recomputed so the rotation pivots on the moved box.
						center = Geometry.CenterOf(bounds);
					}
				}

				// Translating to the centre, rotating and translating back turns the text about
				// its own centre rather than the surface origin.
				this.Graphics.TranslateTransform(center.X, center.Y);
				this.Graphics.RotateTransform(rotationAngle);
				this.Graphics.TranslateTransform(-center.X, -center.Y);

				using (System.Drawing.Brush brush = text.BrushElement.GetBrush(bounds))
				{
					if (brush != null)
					{
						// Centred, with no wrapping, clipping or trimming, so text longer than the
						// box spills past its edges instead of being cut.
						System.Drawing.StringFormat stringFormat =
							new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap |
							System.Drawing.StringFormatFlags.NoClip);
						stringFormat.Alignment = System.Drawing.StringAlignment.Center;
						stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
						stringFormat.Trimming = System.Drawing.StringTrimming.None;

						this.Graphics.DrawString(text.TextString,
							text.Font, brush, bounds, stringFormat);
						stringFormat.Dispose();
					}
				}

				this.Graphics.Restore(gState);
			}
		}
		#endregion Text

		#region Arc
		protected override void Draw(Arc arc)
		{
			if (!Validate(arc.Bounds))
				return;

			// Arcs with a NaN start or end angle are skipped.
			if (double.IsNaN(arc.StartAngle) || double.IsNaN(arc.EndAngle))
				return;

			using (System.Drawing.Drawing2D.GraphicsPath path =
				arc.GetGraphicsPath())
			{
				if (path != null)
				{
					this.FillPath(arc.BrushElement, arc.Bounds, path);

					if (arc.StrokeElement != null)
						using (System.Drawing.Pen pen = arc.StrokeElement.GetPen(arc.Bounds))
							if (pen != null)
							{
								if (arc.StrokeElement.BrushElement != null)
									this.DrawPath(arc.StrokeElement.BrushElement, arc.Bounds, pen,
										path);
								else
									this.Graphics.DrawPath(pen, path);
							}
				}
			}
		}
		#endregion Arc

		#region Path
		protected override void Draw(Path path)
		{
			// An empty or missing path is skipped before its points are checked.
			if (path.GraphicsPath == null || path.GraphicsPath.PointCount == 0)
				return;

			if (!Validate(path.GraphicsPath.PathPoints))
				return;

			// The path has no stored bounds, so its bounding box is the reference rectangle for
			// the brushes.
			System.Drawing.RectangleF bounds = path.GraphicsPath.GetBounds();

			this.FillPath(path.BrushElement, bounds, path.GraphicsPath);

			if (path.StrokeElement != null)
				using (System.Drawing.Pen pen =
					path.StrokeElement.GetPen(bounds))
					if (pen != null)
					{
						if (path.StrokeElement.BrushElement != null)
							this.DrawPath(path.StrokeElement.BrushElement, bounds, pen,
								path.GraphicsPath);
						else
							this.Graphics.DrawPath(pen, path.GraphicsPath);
					}
		}
		#endregion Path

		#region Apply
		/// <summary>
		/// Steps run in this order: reset the clip, combine the clip rectangle, then combine the
		/// clip path, each with CombineMode. The clip path is disposed after it is applied, so a
		/// GraphicsContext's path clip works only once.
		/// </summary>
		protected override void Apply(GraphicsContext graphicsContext)
		{
			if (graphicsContext.ResetClip)
				this.Graphics.ResetClip();

			if (graphicsContext.ClipBounds != System.Drawing.Rectangle.Empty)
				this.Graphics.SetClip(graphicsContext.ClipBounds, graphicsContext.CombineMode);

			if (graphicsContext.ClipPath != null)
			{
				this.Graphics.SetClip(graphicsContext.ClipPath, graphicsContext.CombineMode);

				graphicsContext.ClipPath.Dispose();
			}

			// The smoothing mode changes only when requested and when the requested mode is not
			// Invalid.
			if (graphicsContext.ChangeSmoothingMode &&
				graphicsContext.SmoothingMode != System.Drawing.Drawing2D.SmoothingMode.Invalid)
				this.Graphics.SmoothingMode = graphicsContext.SmoothingMode;
		}
		#endregion Apply

		#region DrawPath

		/// <summary>
		/// Strokes with a brush reuse FillPath, passing the pen so the outline is drawn with that
		/// brush.
		/// </summary>
		private void DrawPath(BrushElement brushEl, System.Drawing.RectangleF bounds, System.Drawing.Pen pen, System.Drawing.Drawing2D.GraphicsPath path)
		{
			this.FillPath(brushEl, bounds, path, pen);

		}

		#endregion DrawPath

		#region FillPath
		private void FillPath(BrushElement brushEl, System.Drawing.RectangleF bounds, System.Drawing.Drawing2D.GraphicsPath path)
		{
			this.FillPath(brushEl, bounds, path, null);
		}


		/// <summary>
		/// Fills the path, or outlines it when a pen is given, with the brush placed relative to
		/// bounds. The caller's path is transformed in place by the relative-bounds matrix and the
		/// rotation, and is transformed back in reverse order at the end.
		/// </summary>
		private void FillPath(BrushElement brushEl, System.Drawing.RectangleF bounds, System.Drawing.Drawing2D.GraphicsPath path, System.Drawing.Pen pen)
		{
			if (brushEl == null)
				return;

			System.Drawing.Drawing2D.GraphicsState gState;
			if (brushEl.RelativeClipBounds != System.Drawing.Rectangle.Empty)
			{
				// Graphics state is saved only when a relative clip is applied, and restored near
				// the end.
				gState = this.Graphics.Save();
				float width = brushEl.RelativeClipBounds.Width;
				float height = brushEl.RelativeClipBounds.Height;
				System.Drawing.RectangleF rect;
				if (brushEl.RelativeClipBoundsMeasure == Measure.Pixels)
				{
					if (width == 0)
						width = bounds.Width;
					if (height == 0)
						height = bounds.Height;
					rect = new System.Drawing.RectangleF(
						bounds.Left + brushEl.RelativeClipBounds.Left,
						bounds.Top + brushEl.RelativeClipBounds.Top,
						width, height);
				}
				else
				{
					if (width == 0)
						width = 100;
					if (height == 0)
						height = 100;
					rect = new System.Drawing.RectangleF(
						bounds.Left + (bounds.Width * (brushEl.RelativeClipBounds.Left / 100f)),
						bounds.Top + (bounds.Height * (brushEl.RelativeClipBounds.Top / 100f)),
						bounds.Width * (width / 100),
						bounds.Height * (height / 100));
				}

				this.Graphics.SetClip(rect);
			}
			else
				gState = null;

			System.Drawing.RectangleF relativeRect = bounds;
			// The inverse is kept only when the matrix can be inverted, and it is used to move the
			// path back after drawing.
			System.Drawing.Drawing2D.Matrix invertMatrix = null;
			if (brushEl.RelativeBounds != System.Drawing.Rectangle.Empty)
			{
				using (System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix())
				{
					int width;
					if (brushEl.RelativeBounds.Width == 0)
						width = 100;
					else
						width = brushEl.RelativeBounds.Width;

					int height;
					if (brushEl.RelativeBounds.Height == 0)
						height = 100;
					else
						height = brushEl.RelativeBounds.Height;

					// Same placement as in Draw(Text): prepended operations shift the path to the
					// bounds' origin, scale, offset, and shift back.
					matrix.Translate(bounds.Left, bounds.Top);
					if (brushEl.RelativeBoundsMeasure == Measure.Percent)
					{
						matrix.Translate(brushEl.RelativeBounds.X * (bounds.Width / 100),
							brushEl.RelativeBounds.Y * (bounds.Height / 100));
						matrix.Scale((float)width / (float)100,
							(float)height / (float)100);
					}
					else
					{
						matrix.Translate(brushEl.RelativeBounds.X,
							brushEl.RelativeBounds.Y);
						float xScale = ((float)width / bounds.Width);
						float yScale = ((float)height / bounds.Height);
						matrix.Scale(xScale, yScale);
					}
					matrix.Translate(-bounds.Left, -bounds.Top);
					// The shape itself is moved, not just the brush, so the fill or outline lands
					// in the relative rectangle.
					path.Transform(matrix);
					if (matrix.IsInvertible)
					{
						invertMatrix = matrix.Clone();
						invertMatrix.Invert();
					}
					else
						invertMatrix = null;
					System.Drawing.PointF[] transformPoints = new System.Drawing.PointF[]
						{
							new System.Drawing.PointF(bounds.Left, bounds.Top),
							new System.Drawing.PointF(bounds.Right, bounds.Top),
							new System.Drawing.PointF(bounds.Left, bounds.Bottom),
							new System.Drawing.PointF(bounds.Right, bounds.Bottom)
						};
					matrix.TransformPoints(transformPoints);
					relativeRect = new System.Drawing.RectangleF(transformPoints[0].X,
						transformPoints[0].Y,
						transformPoints[1].X - transformPoints[0].X,
						transformPoints[2].Y - transformPoints[0].Y);
				}
			}
			else
				invertMatrix = null;

			if (brushEl.Rotation != 0)
			{
				using (System.Drawing.Drawing2D.Matrix rotateMatrix = new System.Drawing.Drawing2D.Matrix())
				{
					// The rotation pivots on the centre of the original bounds, not of the
					// relative rectangle.
					rotateMatrix.RotateAt(brushEl.Rotation, Geometry.CenterOf(bounds));
					path.Transform(rotateMatrix);
				}
			}

			// Nothing is drawn when the relative rectangle has no positive width and height.
			if (relativeRect.Height > 0 && relativeRect.Width > 0)
			{
				BrushElementGroup group = brushEl as BrushElementGroup;
				if (group != null)
				{
					// Each brush in a group draws recursively against the original bounds and the
					// path as already transformed here. Each one adds its own clip, placement and
					// rotation and undoes them before the next.
					foreach (BrushElement element in group.BrushElements)
					{
						if (pen != null)
							this.FillPath(element, bounds, path, pen);
						else
							this.FillPath(element, bounds, path);
					}
				}
				else
				{
					using (System.Drawing.Brush brush = brushEl.GetBrush(relativeRect))
					{
						if (brush != null)
						{
							if (pen != null)
							{
								// The pen keeps its width and style but paints with the placed
								// brush.
								pen.Brush = brush;
								this.Graphics.DrawPath(pen, path);
							}
							else
								this.Graphics.FillPath(brush, path);
						}
					}
				}
			}

			// Undo steps run in reverse: first the saved state with its clip, then the rotation,
			// then the relative placement.
			if (gState != null)
			{
				this.Graphics.Restore(gState);
			}
			if (brushEl.Rotation != 0)
			{
				using (System.Drawing.Drawing2D.Matrix rotateMatrix = new System.Drawing.Drawing2D.Matrix())
				{
					rotateMatrix.RotateAt(-brushEl.Rotation, Geometry.CenterOf(bounds));
					path.Transform(rotateMatrix);
				}
			}
			if (invertMatrix != null)
			{
				path.Transform(invertMatrix);
				invertMatrix.Dispose();
			}

		}
		#endregion FillPath
		#endregion Draw
	}
}
