/*
 * Draws lines of text onto a bitmap that becomes the control's background image. If the parent has
 * a background image, the control first copies the part of that image under its own bounds, so it
 * looks see-through; otherwise it fills the bitmap with BackColor. Setting Lines, moving,
 * resizing, the first paint and a one-time timer tick all lead to MyDraw, which then calls
 * DrawText.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelneZa.Universal.Controls
{
	public class LabelWithScrollBar : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// It fires once shortly after creation and disables itself, so the control redraws after
		/// it has been placed on its parent.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
	
		private string[] data;
		/// <summary>
		/// It starts true so that the first Paint builds the background, and every MyDraw clears
		/// it.
		/// </summary>
		private bool NeedMakeTransparentWhenRepaint=true;

		public LabelWithScrollBar()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public string[] Lines
		{
			get { return this.data; }
			// Every assignment redraws at once; a null array draws the background with no text.
			set { this.data=value; MyDraw(); }
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer1.Enabled=true;
			this.timer1.Interval=1;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "LabelWithScrollBar";
			this.Size = new System.Drawing.Size(152, 64);
			this.LocationChanged+=new EventHandler(LabelWithScrollBar_LocationChanged);
			this.SizeChanged+=new EventHandler(LabelWithScrollBar_SizeChanged);
			this.Paint+=new PaintEventHandler(LabelWithScrollBar_Paint);
			
		}
		#endregion

		private void LabelWithScrollBar_Paint(object sender, PaintEventArgs e)
		{
			if(this.NeedMakeTransparentWhenRepaint)
			{
				NeedMakeTransparentWhenRepaint=false;				// ставлю флаг, что теперь экран о себе сам позаботится
				MyDraw();							// делаю за него
			}
		}

		private void MyDraw()
		{
			NeedMakeTransparentWhenRepaint=false;			// надеюсь,что оно хитры оптимизирует, но
															// для перестраховки, чтобы бесконечного цикла не было 
															// ставлю флаг прямо в начале
			if(this.Parent==null) return;					// если контрол еще не на форме, то прок нам не нужен
			if(this.Parent.BackgroundImage==null)			// если задний фон не картинка
			{
				DrawText();									// время для волшебства
			}
			else
			{
				Bitmap newBitmap=new Bitmap(this.Width,this.Height); // создаем точную копию того участка заднего
				Bitmap back=new Bitmap(this.Parent.BackgroundImage); // фона, над которым висит наш контрол
				// These coordinates are in the parent's client space; for example, a control at
				// Left 72 with Width 128 reads parent columns 72 to 199 and writes them to its own
				// columns 0 to 127.
				for(int x=this.Left; x<this.Left+this.Width;x++)
					for(int y=this.Top; y<this.Top+this.Height;y++)
					{
						Color c=BackGetPixel(back,x,y);			// собственно что было 
						newBitmap.SetPixel(x-this.Left,y-this.Top,c);	// то и рисуем
					}
				back.Dispose();							// почистили память
				if(this.BackgroundImage!=null) this.BackgroundImage.Dispose(); // очистили за собой место
				this.BackgroundImage=newBitmap;			// назначаем задний фон для нашин копии
				DrawText();								// а теперь вещаем текст
			}
		}

		 private Color  BackGetPixel(Bitmap back,int x,int y)
		{
			TransformToReal(back.Width,back.Height,x,y,out x,out y);
			return back.GetPixel(x,y);
		}
		// трансформирует координаты, т.е. возвращает их в пределах заднего фона
		// используется при BackGetPixel
		private void TransformToReal(int width,int height,int x,int y,out int resx, out int resy)
		{
			while(width-1<x)	x-=width ;
			while(height-1<y)	y-=height;
			while(x<0)	x+=width ;
			while(y<0)	y+=height;
			// Subtracting or adding the image size until the coordinate fits wraps it around, so
			// x 300 in a 256-wide image becomes 44, x -10 becomes 246, and the background tiles.
			resx=x; resy=y;
		}

		private void DrawText()
		{
			//нарисуем подложку
			if(this.Parent.BackgroundImage==null)			// если задний фон не картинка
			 {
				Bitmap newBitmap=new Bitmap(this.Width,this.Height); // то создадим левый монохромный
				Graphics gr =Graphics.FromImage(newBitmap);				  // фон
				Brush b=new SolidBrush(this.BackColor);
				gr.FillRectangle(b,0,0,this.Width,this.Height);
				b.Dispose();
				if(this.BackgroundImage!=null) this.BackgroundImage.Dispose();
				BackgroundImage=newBitmap;
				gr.Dispose();
			}		
			//теперь будем рисовать
			Graphics gr1=Graphics.FromImage(this.BackgroundImage);
			int y=0;
			Brush fore=new SolidBrush(this.ForeColor);
			StringFormat format=new StringFormat(StringFormatFlags.FitBlackBox);
			if(data!=null)
			foreach (string s in data)
			{
				gr1.DrawString(s,this.Font,fore,new RectangleF(0,y,this.Width,this.Height));
				// Each line is drawn at the running offset y, then y grows by that line's measured
				// height at the control's width, so a line that wraps pushes the next one further
				// down.
				SizeF size=gr1.MeasureString(s,this.Font,this.Width,format);
				y+=(int)size.Height;
				// Если высота строки 0, то отступаем на высоту обычной строки,
				// чтобы пустая строка тоже занимала место
				if(size.Height==0) 
				{
					SizeF size1=gr1.MeasureString("MAXIMUM HEIGHT",this.Font,this.Width,format);
					y+=(int)size1.Height;
				}
			}
			fore.Dispose();
			format.Dispose();
			gr1.Dispose();
		}

		private void LabelWithScrollBar_SizeChanged(object sender, EventArgs e)
		{
			NeedMakeTransparentWhenRepaint=true;
			MyDraw();
		}

		private void LabelWithScrollBar_LocationChanged(object sender, EventArgs e)
		{
			NeedMakeTransparentWhenRepaint=true;
			MyDraw();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Enabled=false;
			NeedMakeTransparentWhenRepaint=true;
			MyDraw();
		}
	}
}
