/*
 * Polls the keyboard on a background thread every 10 ms and matches the pressed keys against the
 * user and system lists. It raises WhatToDoWhenShotted once per press with the matches, and raises
 * WhatToDoWhenNotPressedForAWhile after more than 1200 ms with no key down. Start and Stop talk to
 * the thread through mainThreadFlag: each sets a request and sleeps until the loop answers with
 * the matching _maked state.
 */
namespace MivaDex.AIHotKey
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Threading;
	using MelneZa.Universal.Classes;
	internal class WaiterAndLauncher : IDisposable
	{
		// MainThreadFlags
		private MainThreadFlags mainThreadFlag = MainThreadFlags.NoneWork_maked;
		public enum MainThreadFlags
		{
			NoneWork,
			NoneWork_maked,
			DoWork,
			DoWork_maked
		}
		/// <summary>
		/// Время (мсек) без нажатых клавиш, после которого
		/// вызывается событие WhatToDoWhenNotPressedForAWhile
		/// </summary>
		int timeBetweenNotPressedLaunchEvent = 1200;
		private KeysRamList keysListUser;
		private KeysRamList keysListSystem;
		private Thread thread;
		private WhatToDoWhenShottedDelegate whatToDoWhenShotted;
		public delegate void WhatToDoWhenShottedDelegate(OneHotKeyInfo[] matches);
		public event WhatToDoWhenShottedDelegate WhatToDoWhenShotted
		{
			// Synchronized locks the instance, so concurrent adds and removes do not lose
			// subscribers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				whatToDoWhenShotted += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				whatToDoWhenShotted -= value;
			}
		}
		private EventHandler whatToDoWhenNotPressedForAWhile;
		public event EventHandler WhatToDoWhenNotPressedForAWhile
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				whatToDoWhenNotPressedForAWhile += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				whatToDoWhenNotPressedForAWhile -= value;
			}
		}
		public void Dispose()
		{
			Stop();
		}
		public WaiterAndLauncher(KeysRamList keysListUser, KeysRamList keysListSystem, WhatToDoWhenShottedDelegate WhatToDoWhenShotted)
		{
			whatToDoWhenShotted = WhatToDoWhenShotted;
			this.keysListUser = keysListUser;
			this.keysListSystem = keysListSystem;
		}
		public void Start()
		{
			// Start does nothing unless the state is idle, so a second call while running starts
			// no second thread.
			if (mainThreadFlag == MainThreadFlags.NoneWork_maked)
			{
				ThreadStart s = new ThreadStart(mainThreadLoop);
				thread = new Thread(s);
				thread.Name = "ThreadWaiterAndLauncher";
				// The request is set before the thread starts, so its first pass cannot find the
				// idle state and end.
				mainThreadFlag = MainThreadFlags.DoWork;
				thread.Start();
				// ждём, когда поток заработает так, чтобы стоп нормально работал
				// Returns only after the loop has completed a polling pass and set DoWork_maked,
				// which is the state Stop checks.
				while (mainThreadFlag != MainThreadFlags.DoWork_maked)
				{
					Thread.Sleep(ThreadSleepTime);
				}
			}
		}

		public void Stop()
		{
			if (mainThreadFlag == MainThreadFlags.DoWork_maked)
			{
				// ждём, когда поток остановится так, чтобы стоп нормально работал
				mainThreadFlag = MainThreadFlags.NoneWork;
				// Once the loop sets NoneWork_maked its while condition is false. The thread is
				// then aborted and dropped, so Start can create a new one.
				while (mainThreadFlag != MainThreadFlags.NoneWork_maked)
				{
					Thread.Sleep(ThreadSleepTime);
				}
				thread.Abort();
				thread = null;
			}
		}
		private int ThreadSleepTime = 10;

		private void mainThreadLoop()
		{
			bool notShowedAtLast = false;


			int MilliSecondsOfNoneKeyPressed=0; // сколько времени ни одна клавиша не была нажата

			do
			{
				Thread.Sleep(ThreadSleepTime);

				if (mainThreadFlag == MainThreadFlags.DoWork | mainThreadFlag == MainThreadFlags.DoWork_maked)
				{
					int[] result = GetAsyncKeyState_Class.WhichKeysPressedNow();
					if (result.Length > 0)
					{
						// notShowedAtLast blocks new matching until every key is up, so holding a
						// combination fires it only once.
						if (notShowedAtLast == false)
						{
							// нажата клавиша, совпадения ищутся один раз до её отпускания
							OneHotKeyInfo[] matches = WhichMatchClass.WhichMatch(keysListUser, keysListSystem, result);
							if (matches.Length > 0)
							{
								if (whatToDoWhenShotted != null)
									whatToDoWhenShotted(matches);
								notShowedAtLast = true;
							}
							MilliSecondsOfNoneKeyPressed = 0;
						}
					}
					else
					{
						notShowedAtLast = false;
						// Each idle tick adds 10 ms. After 120 ticks the count is 1200, which is
						// not over the limit, so the event fires on tick 121 at 1210 and the count
						// restarts.
						MilliSecondsOfNoneKeyPressed += ThreadSleepTime;
						if (MilliSecondsOfNoneKeyPressed > timeBetweenNotPressedLaunchEvent)
						{
							MilliSecondsOfNoneKeyPressed = 0;
							if (whatToDoWhenNotPressedForAWhile != null)
								whatToDoWhenNotPressedForAWhile(null, null);
						}
					}

					// подтверждение, что поток работает
					// Only Start's request is answered, so a stop request set meanwhile is never
					// overwritten.
					if (mainThreadFlag == MainThreadFlags.DoWork)
						mainThreadFlag = MainThreadFlags.DoWork_maked;



    			}


				// снятие флага, чтобы остановить поток
				if (mainThreadFlag == MainThreadFlags.NoneWork)
					mainThreadFlag = MainThreadFlags.NoneWork_maked;
			}
			while (mainThreadFlag == MainThreadFlags.DoWork|mainThreadFlag == MainThreadFlags.DoWork_maked);

		}





	}
}
