using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using MelneZa.Universal.Classes;

namespace MelneZa.Universal.Controls
{
	/// <summary>
	/// Panel that polls the keyboard on each timer tick and raises WhenHotKeyHitted once some keys
	/// have stayed down for HowManyWait milliseconds.
	/// </summary>
	public class PanelHitHotKey : System.Windows.Forms.UserControl
	{
		
		private System.Windows.Forms.Label label_Timer;
		private System.Windows.Forms.Label label_PressedKeys;
		private System.Windows.Forms.Label label_PressedCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer_DrawLabels;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        /// <summary>
        /// Интервал времени между выстрелами события
        /// WhenAnyNotPressedForAWhile
        /// </summary>
        private int IntervalBetveenShotWhenAnyNotPressedForAWhile = 1200;
        private int CurrentTimeOfWaitingWithoutPressed = 0; //текущее время ожидания, когда не нажаты кнопки!

		private int HowManyWait = 4000;//Ms
		private int CurrentTimeOfWaiting = 0;//Ms
		private string textToShowAfterKeysHitted;

		private bool hotKeyHitted = false;
		/// <summary>
		/// Событие генерируется по истечению времени хождения нажатия кнопок!
		/// </summary>
		/// <param name="hittedKeys"></param>
		public delegate void WhenHotKeyHittedDelegate(int[] hittedKeys);
        private WhenHotKeyHittedDelegate WhenHotKeyHitter;
        private WhenHotKeyHittedDelegate WhenAnyKeysPressedTicker;
        private EventHandler WhenAnyNotPressedForAWhileWorker;

		/// <summary>
		/// Что делать при нажатии горячих клавиш
		/// </summary>
		public event PanelHitHotKey.WhenHotKeyHittedDelegate WhenHotKeyHitted
		{
			add  
			{
				WhenHotKeyHitter += value;
			}
			remove   
			{
				WhenHotKeyHitter -= value;
			}
		}

		/// <summary>
		/// Тикнуло то, что любые кнопки были нажаты!
		/// 
		/// </summary>
		public event PanelHitHotKey.WhenHotKeyHittedDelegate WhenAnyKeysPressedTick
		{
			add  
			{
				WhenAnyKeysPressedTicker += value;
			}
			remove   
			{
				WhenAnyKeysPressedTicker -= value;
			}
		}

        /// <summary>
        /// Когда хоткей молчит в определенном порядке, тоже 
        /// можно повторно предпринять попытку
        /// </summary>
        public event EventHandler WhenAnyNotPressedForAWhile
        {
            add
            {
                WhenAnyNotPressedForAWhileWorker += value;
            }
            remove
            {
                WhenAnyNotPressedForAWhileWorker -= value;
            }
        }

		public PanelHitHotKey()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Empties the three labels that the designer filled with placeholder text.
			Clear();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.label_Timer = new System.Windows.Forms.Label();
            this.label_PressedKeys = new System.Windows.Forms.Label();
            this.label_PressedCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer_DrawLabels = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // label_Timer
            // 
            this.label_Timer.Location = new System.Drawing.Point(8, 8);
            this.label_Timer.Name = "label_Timer";
            this.label_Timer.Size = new System.Drawing.Size(336, 48);
            this.label_Timer.TabIndex = 7;
            this.label_Timer.Text = "label_Timer";
            // 
            // label_PressedKeys
            // 
            this.label_PressedKeys.Location = new System.Drawing.Point(8, 64);
            this.label_PressedKeys.Name = "label_PressedKeys";
            this.label_PressedKeys.Size = new System.Drawing.Size(360, 16);
            this.label_PressedKeys.TabIndex = 6;
            this.label_PressedKeys.Text = "label_PressedKeys";
            // 
            // label_PressedCount
            // 
            this.label_PressedCount.Location = new System.Drawing.Point(8, 80);
            this.label_PressedCount.Name = "label_PressedCount";
            this.label_PressedCount.Size = new System.Drawing.Size(304, 16);
            this.label_PressedCount.TabIndex = 5;
            this.label_PressedCount.Text = "label_PressedCount";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(248, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "label1";
            this.label1.Visible = false;
            // 
            // timer_DrawLabels
            // 
            this.timer_DrawLabels.Tick += new System.EventHandler(this.timer_DrawLabels_Tick);
            // 
            // PanelHitHotKey
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Timer);
            this.Controls.Add(this.label_PressedKeys);
            this.Controls.Add(this.label_PressedCount);
            this.Name = "PanelHitHotKey";
            this.Size = new System.Drawing.Size(368, 104);
            this.Load += new System.EventHandler(this.PanelHitHotKey_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void timer_DrawLabels_Tick(object sender, System.EventArgs e)
		{
			int[] whichKeysPressed = GetAsyncKeyState_Class.WhichKeysPressedNow();
			//высчитываем число нажатых клавиш(или ваше число!)
			ArrayList pressedKeys = new ArrayList(whichKeysPressed);

            bool holdTimeReached = false;

            //высчитываем то, что кнопки были нажаты!
            if (pressedKeys.Count > 0)
            {
                //только в том случае, если нажат был хотя бы 1 ключ!
                if (WhenAnyKeysPressedTicker != null)
                {
                    // Raised on every tick while any key is down, before the hold time is checked.
                    WhenAnyKeysPressedTicker(whichKeysPressed);
                }



                CurrentTimeOfWaitingWithoutPressed = 0;

                // Time accumulates only across consecutive ticks with at least one key down; a
                // tick with no keys resets it to zero, so the keys must be held without a break.
                CurrentTimeOfWaiting += timer_DrawLabels.Interval;

                //и следим за тем, чтобы кнопки были нажаты постоянно несколько секунд!
                if (CurrentTimeOfWaiting >= HowManyWait)
                {
                    // With the timer's default 100 ms interval and HowManyWait of 4000, this fires
                    // on the 40th consecutive tick with keys down.
                    holdTimeReached = true;
                    CurrentTimeOfWaiting = 0;
                }
            }
            else
            {
                //если не нажато ни одной, то вызываем событие "любые кнопки НЕ 
                //нажаты"
                this.CurrentTimeOfWaitingWithoutPressed += this.timer_DrawLabels.Interval;

                // Raised with null sender and args once each
                // IntervalBetveenShotWhenAnyNotPressedForAWhile of empty ticks.
                if (this.CurrentTimeOfWaitingWithoutPressed >= this.IntervalBetveenShotWhenAnyNotPressedForAWhile)
                {
                    this.CurrentTimeOfWaitingWithoutPressed = 0;
                    if (this.WhenAnyNotPressedForAWhileWorker != null)
                        this.WhenAnyNotPressedForAWhileWorker(null, null);
                }


                CurrentTimeOfWaiting = 0;
            }




            //Отображаем клавиши на форме
            string pressedCodesText = "";
            // Builds a "k1 + k2 + k3" string of raw key codes with no trailing separator; an empty
            // list gives an empty string.
            for (int i = 0; i < pressedKeys.Count; i++)
			{
				int k = (int)pressedKeys[i];
				if (i != pressedKeys.Count-1)
				{
					pressedCodesText += k.ToString() + " + ";
				}
				else
				{
					pressedCodesText += k.ToString();
				}
			}

			// label1 stays hidden unless DoDebug makes it visible.
			this.label1.Text = pressedCodesText;
			
			//Выполняем раз за интервал нужно! то есть за this.timer_DrawLabels.Interval
			DrawKeysPressedInfo(pressedKeys);

			//!!!Когда готовы, то
			if (holdTimeReached)
			{
				// The timer is stopped before the handler runs so the event fires once; a caller
				// must call Start again to watch for another combination.
				this.timer_DrawLabels.Enabled = false;//отключаем таймер, чтобы не переригивалось событие
				WhatToDoWhenHitted(whichKeysPressed);
			}
		}


		private void DrawKeysPressedInfo(ArrayList pressed)
		{
			Keys[] pressedForms = KeysRecognizer.RecognizeToFormsKeys(pressed);

			//число нажатых кнопок
			this.label_PressedCount.Text = "Count of pressed keys: " + pressedForms.Length;

			//какие именно кнопки нажаты
			this.label_PressedKeys.Text = "Pressed keys: " + KeysRecognizer.RecognizeToString(pressed);


			//выводим время ожидания
			this.label_Timer.Text = "Press keys for " + (this.HowManyWait - CurrentTimeOfWaiting) / 1000 + "." + (this.HowManyWait - CurrentTimeOfWaiting) % 1000 + " seconds";
		}

		private void WhatToDoWhenHitted(int[] hittedKeys)
		{
			if (this.WhenHotKeyHitter != null)
			{
				this.label_Timer.Text = textToShowAfterKeysHitted;
				this.hotKeyHitted = true;
				this.WhenHotKeyHitter(hittedKeys);
			}
			else
			{
				// A hit with no WhenHotKeyHitted subscriber throws from inside the timer tick or
				// from FakeHitWithTheeseKeys.
				throw new Exception("WhenHotKeyHitted: Без этого события не функционирую!");
			}
		}

		public string TextToShowAfterKeysHitted
		{
			get
			{
				return this.textToShowAfterKeysHitted;
			}
			set
			{
				textToShowAfterKeysHitted = value;
			}
		}


        /// <summary>
        /// True while the timer runs; it turns false after a hit and after Stop.
        /// </summary>
        public bool Started
        {
            get
            {
                return this.timer_DrawLabels.Enabled;
            }
        }
		public void Start()
		{
            //"Зануляем" время в случае старта!
            this.CurrentTimeOfWaitingWithoutPressed = 0;

			// Elapsed hold time is not reset here, so a value left from before a Stop carries over
			// into the next run.
			timer_DrawLabels.Start();
			DrawAllLabels("", "", "Waiting...");
		}
		public void Stop()
		{
			timer_DrawLabels.Stop();
			this.label_Timer.Text = "Отменено пользователем";
			// Clears the hit flag so HotKeyHitted reads false after a cancel.
			this.hotKeyHitted = false;
		}

		private void DrawAllLabels(string label_PressedCount, 
			string label_PressedKeys, 
			string label_Timer)
		{
			this.label_PressedCount.Text = label_PressedCount;
			this.label_PressedKeys.Text = label_PressedKeys;
			this.label_Timer.Text = label_Timer;
		}

		public void Clear()
		{
			DrawAllLabels("", "", "");
			
		}
		public bool HotKeyHitted
		{
			get
			{
				return hotKeyHitted;
			}
		}

		/// <summary>
		/// Фейкеризация хоткея :о)))))))
		/// </summary>
		/// <param name="fakeKeys"></param>
		public void FakeHitWithTheeseKeys(int[] fakeKeys)
		{

			DrawKeysPressedInfo(KeysRecognizer.ToArrayList(fakeKeys));
			WhatToDoWhenHitted(fakeKeys);
		}

		private void PanelHitHotKey_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Calls to this method are removed from builds without the DEBUG symbol.
		/// </summary>
		[Conditional("DEBUG")]
		private void DoDebug()
		{
			this.label1.Visible = true;
		}

	}
}
