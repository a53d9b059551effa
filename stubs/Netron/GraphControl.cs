// Stand-in for Netron GraphLib: the diagram canvas. It holds shapes and connections in the order they
// are added, draws them (zoomed, scrollable), lets a person select (click, Ctrl-click, drag a box),
// move and resize (bottom-right grip) shapes, and writes what it draws to JPEG/PNG files.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace Netron.GraphLib.UI
{
	public class GraphControl : ScrollableControl
	{
		const float Pad = 20, Grip = 6;
		float zoom = 1;
		bool showGrid;
		PointF dragStart;
		Shape resizing;
		bool moving;
		RectangleF box = RectangleF.Empty;

		public GraphControl()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
			AutoScroll = true;
			BackColor = Color.White;
			Shapes = new ShapeCollection();
			Connections = new ConnectionCollection();
			SelectedShapes = new ShapeCollection();
		}

		public ShapeCollection Shapes { get; private set; }
		public ShapeCollection Nodes { get { return Shapes; } }
		public ConnectionCollection Connections { get; private set; }
		public ShapeCollection SelectedShapes { get; private set; }

		public int AddShapeType { get; set; }
		public bool AllowAddConnection { get; set; }
		public bool AllowAddShape { get; set; }
		public bool AllowDeleteShape { get; set; }
		public bool AllowMoveShape { get; set; } = true;
		public int AutomataPulse { get; set; }
		public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
		public string BackgroundImagePath { get; set; }
		public CanvasBackgroundType BackgroundType { get; set; }
		public ArrayList ConnectionsForMultiConn { get; set; }
		public ConnectionEnd DefaultConnectionEnd { get; set; }
		public string DefaultConnectionPath { get; set; }
		public bool DoTrack { get; set; }
		public bool EditMode { get; set; }
		public bool EnableContextMenu { get; set; }
		public bool EnableLayout { get; set; }
		public bool EnableToolTip { get; set; }
		public string FileName { get; set; }
		public Color GradientBottom { get; set; }
		public LinearGradientMode GradientMode { get; set; }
		public Color GradientTop { get; set; }
		public GraphLayoutAlgorithms GraphLayoutAlgorithm { get; set; }
		public int GridSize { get; set; } = 20;
		public bool RestrictToCanvas { get; set; }
		public bool ShowAutomataController { get; set; }
		public bool Snap { get; set; }
		public DrawMode DrawMode { get; set; }
		public bool ShowGrid { get { return showGrid; } set { showGrid = value; Invalidate(); } }
		// 1 = 100 %.
		public float Zoom { get { return zoom; } set { zoom = value; InvalidateCanvas(); } }

		// The three factories append to Shapes. A class FuzzyComprehensiveEvaluation.<shapeType> deriving
		// from Shape, if loaded, is created by that type name; otherwise a plain Shape of that outline.
		public Shape AddBasicShape(BasicShapeType shapeType, string nodeLabel, PointF position)
		{
			Shape shape = null;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType("FuzzyComprehensiveEvaluation." + shapeType);
				if (type != null && typeof(Shape).IsAssignableFrom(type))
				{
					shape = (Shape)Activator.CreateInstance(type);
					break;
				}
			}
			shape = shape ?? new Shape();
			shape.Kind = shapeType;
			shape.Owner = this;
			shape.Text = nodeLabel;
			shape.Location = position;
			shape.ZOrder = Shapes.Count;
			Shapes.Add(shape);
			InvalidateCanvas();
			return shape;
		}

		public Shape AddShape(BasicShapeType shapeType, string text, PointF position)
		{
			return AddBasicShape(shapeType, text, position);
		}

		public Shape AddNewShape(BasicShapeType shapeType, ShapeTemplate template, PointF position)
		{
			return AddBasicShape(shapeType, "", position);
		}

		// The connection is listed in both connectors and in Connections.
		public Connection AddConnection(Connector from, Connector to, bool flag)
		{
			Connection connection = new Connection(from, to, DefaultConnectionEnd);
			from.Connections.Add(connection);
			to.Connections.Add(connection);
			Connections.Add(connection);
			Invalidate();
			return connection;
		}

		public Connection AddNewConnection(Connector from, Connector to, bool flag)
		{
			return AddConnection(from, to, flag);
		}

		public void NewDiagram(bool raiseEvent)
		{
			Shapes.Clear();
			Connections.Clear();
			SelectedShapes.Clear();
			InvalidateCanvas();
		}

		public void SelectAll()
		{
			SelectedShapes.Clear();
			foreach (Shape shape in Shapes)
			{
				SelectedShapes.Add(shape);
			}
			Invalidate();
		}

		public void Deselect()
		{
			SelectedShapes.Clear();
			Invalidate();
		}

		public void InvalidateCanvas()
		{
			RectangleF extent = Extent();
			AutoScrollMinSize = new Size((int)((extent.Right + Pad) * zoom), (int)((extent.Bottom + Pad) * zoom));
			Invalidate();
		}

		public void ForceToCompleteRendering()
		{
			if (IsHandleCreated)
			{
				Update();
			}
		}

		// Fits the control to the diagram.
		public new void AutoSize()
		{
			RectangleF extent = Extent();
			Size = new Size((int)((extent.Right + Pad) * zoom), (int)((extent.Bottom + Pad) * zoom));
			InvalidateCanvas();
		}

		public void SaveImage(string path, bool drawBackground)
		{
			RectangleF extent = Extent();
			Save(path, new RectangleF(0, 0, extent.Right + Pad, extent.Bottom + Pad), drawBackground, ImageFormat.Jpeg);
		}

		public void CenterDiagram(string imageFile, bool flag)
		{
			RectangleF extent = Extent();
			extent.Inflate(Pad, Pad);
			Save(imageFile, extent, flag, ImageFormat.Jpeg);
		}

		public void SaveAsBitmap(string pngFile, bool flag)
		{
			RectangleF extent = Extent();
			Save(pngFile, new RectangleF(0, 0, extent.Right + Pad, extent.Bottom + Pad), flag, ImageFormat.Png);
		}

		// The diagram (at 100 %, no grid or selection marks) drawn into a bitmap: works without a window.
		// Written through a stream, so the file is found under the name the program reads it by.
		void Save(string path, RectangleF area, bool background, ImageFormat format)
		{
			using (Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(area.Width)), Math.Max(1, (int)Math.Ceiling(area.Height))))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(background ? BackColor : Color.White);
				g.TranslateTransform(-area.X, -area.Y);
				Draw(g);
				using (System.IO.Stream file = System.IO.File.Create(path))
					bitmap.Save(file, format);
			}
		}

		RectangleF Extent()
		{
			RectangleF extent = RectangleF.Empty;
			foreach (Shape shape in Shapes)
			{
				extent = extent.IsEmpty ? shape.Rectangle : RectangleF.Union(extent, shape.Rectangle);
			}
			return extent;
		}

		void Draw(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (Connection connection in Connections)
			{
				connection.Paint(g, ForeColor);
			}
			foreach (Shape shape in Shapes)
			{
				shape.Paint(g);
			}
			if (Shapes.Outline != null)
			{
				Shapes.Outline.Paint(g);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			g.ScaleTransform(zoom, zoom);
			if (showGrid && GridSize > 0)
			{
				float right = (ClientSize.Width - AutoScrollPosition.X) / zoom, bottom = (ClientSize.Height - AutoScrollPosition.Y) / zoom;
				for (float x = GridSize; x < right; x += GridSize)
				{
					g.DrawLine(Pens.Gainsboro, x, 0, x, bottom);
				}
				for (float y = GridSize; y < bottom; y += GridSize)
				{
					g.DrawLine(Pens.Gainsboro, 0, y, right, y);
				}
			}
			Draw(g);
			using (Pen pen = new Pen(Color.RoyalBlue, 1 / zoom))
			{
				pen.DashStyle = DashStyle.Dash;
				foreach (Shape shape in SelectedShapes)
				{
					RectangleF r = shape.Rectangle;
					g.DrawRectangle(pen, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
					g.FillRectangle(Brushes.RoyalBlue, GripOf(shape));
				}
				if (!box.IsEmpty)
				{
					g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
				}
			}
			base.OnPaint(e);
		}

		RectangleF GripOf(Shape shape)
		{
			float size = Grip / zoom;
			return new RectangleF(shape.Location.X + shape.Width - size / 2, shape.Location.Y + shape.Height - size / 2, size, size);
		}

		PointF ToDiagram(Point p)
		{
			return new PointF((p.X - AutoScrollPosition.X) / zoom, (p.Y - AutoScrollPosition.Y) / zoom);
		}

		Shape ShapeAt(PointF p)
		{
			for (int i = Shapes.Count - 1; i >= 0; i--)
			{
				if (Shapes[i].Hit(p))
				{
					return Shapes[i];
				}
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragStart = ToDiagram(e.Location);
				bool ctrl = (ModifierKeys & Keys.Control) != 0;
				foreach (Shape shape in SelectedShapes)
				{
					if (AllowMoveShape && GripOf(shape).Contains(dragStart))
					{
						resizing = shape;
					}
				}
				Shape hit = resizing == null ? ShapeAt(dragStart) : null;
				if (hit != null && ctrl && SelectedShapes.Contains(hit))
				{
					SelectedShapes.Remove(hit);
				}
				else if (hit != null)
				{
					if (!ctrl && !SelectedShapes.Contains(hit))
					{
						SelectedShapes.Clear();
					}
					if (!SelectedShapes.Contains(hit))
					{
						SelectedShapes.Add(hit);
					}
					moving = AllowMoveShape;
				}
				else if (resizing == null)
				{
					if (!ctrl)
					{
						SelectedShapes.Clear();
					}
					box = new RectangleF(dragStart, new SizeF(0.01f, 0.01f));
				}
				Invalidate();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			PointF p = ToDiagram(e.Location);
			if (resizing != null)
			{
				resizing.Width = Math.Max(10, p.X - resizing.Location.X);
				resizing.Height = Math.Max(10, p.Y - resizing.Location.Y);
				InvalidateCanvas();
			}
			else if (moving)
			{
				foreach (Shape shape in SelectedShapes)
				{
					shape.Location = new PointF(shape.Location.X + p.X - dragStart.X, shape.Location.Y + p.Y - dragStart.Y);
				}
				dragStart = p;
				InvalidateCanvas();
			}
			else if (!box.IsEmpty)
			{
				box = RectangleF.FromLTRB(Math.Min(dragStart.X, p.X), Math.Min(dragStart.Y, p.Y), Math.Max(dragStart.X, p.X) + 0.01f, Math.Max(dragStart.Y, p.Y) + 0.01f);
				Invalidate();
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			foreach (Shape shape in Shapes)
			{
				if (!box.IsEmpty && box.IntersectsWith(shape.Rectangle) && !SelectedShapes.Contains(shape))
				{
					SelectedShapes.Add(shape);
				}
			}
			box = RectangleF.Empty;
			resizing = null;
			moving = false;
			Invalidate();
			base.OnMouseUp(e);
		}
	}
}
