/*
 * Wraps a System.Timers.Timer that fires repeatedly at a fixed millisecond interval and forwards
 * each tick to the handlers attached through evt; Run starts or restarts it and Stop halts it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Timers;

namespace GWSArchiver {	
	/* 関数：Isochronic(引数1)
	 * 概要：タイマーがisochronicであることを設定する
	 * 引数：
	   （引数1）
		-IntervalTime	(double型)	次のイベントが発生するまでの時間（ミリ秒）
	*/	
	class Isochronic{
		private double IntervalTime;
		/* フィールド：evt
		 * 概要：Elapsedメソッドのデリゲートを初期化する
		*/
		private EventHandler elapsedHandler;
		public event EventHandler evt {
            // Synchronized locks on the instance, so handlers attached or detached from several
            // threads are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                elapsedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                elapsedHandler -= value;
            }
        }
		System.Timers.Timer timer = new System.Timers.Timer();
		public Isochronic(double _IntervalTime){
			IntervalTime = _IntervalTime;
		}
		/* 関数：Run()
		 * 概要：タイマーを開始する
		*/		
		public void Run(){
			/* フィールド：evt
			 * 概要：Elapsedメソッドのデリゲートを設定する
			*/		    
		    timer.Elapsed -= new System.Timers.ElapsedEventHandler(OnElapsed);
		    // Removing before adding keeps OnElapsed attached once, however many times Run is
		    // called.
		    timer.Elapsed += new System.Timers.ElapsedEventHandler(OnElapsed);
			/* フィールド：timer.Interval
			 * 概要：イベントが発生するまでの時間を設定する
			*/
			timer.Interval = IntervalTime;
			/* フィールド：timer.AutoReset
			 * 概要：タイマーをisochronicに設定する（次のイベントが繰り返し発生する）
			*/
			timer.AutoReset = true;
			/* フィールド：timer.Enabled
			 * 概要：タイマーの起動
			*/
			timer.Enabled = true;
		}
		//evtに登録されているハンドラを呼ぶ
		private void OnElapsed(object sender, System.Timers.ElapsedEventArgs e){
			// The local copy means a handler removed between the null test and the call cannot
			// cause a null call; handlers run on timer threads with the Timer as sender.
			EventHandler handler = elapsedHandler;
			if (handler != null){
				handler(sender, e);
			}
		}
		//タイマー停止
		public void Stop(){
			timer.Stop();
		}
	}
}
