/*
 * Wraps a System.Timers.Timer so that a callback receives one fixed argument, given to the
 * constructor, each time the timer elapses. The constructor only configures the timer and does not
 * start it. Each of the four Run overloads stores its callback in its own field, subscribes the
 * matching private Elapsed handler and starts the timer. Each handler passes Object and, depending
 * on the overload, also the Timer itself and the event args, so a callback can stop or retune the
 * timer from inside. With autoReset false the callback fires once; with true it repeats every
 * interval.
 */
using System;
using System.Timers;

namespace GALVATRA.Common
{
    /// <summary>
    /// 定时器
    /// </summary>
    /// <typeparam name="T">参数类型</typeparam>
    public sealed class SimpleTimer<T>
    {
        /// <summary>
        /// 表示一个委托
        /// </summary>
        private Action<T> _Action1;

        /// <summary>
        /// 表示一个委托
        /// </summary>
        private Action<T, ElapsedEventArgs> _Action2;

        /// <summary>
        /// 表示一个委托
        /// </summary>
        private Action<T, System.Timers.Timer> _Action3;

        /// <summary>
        /// 表示一个委托
        /// </summary>
        private Action<T, System.Timers.Timer, ElapsedEventArgs> _Action4;

        /// <summary>
        /// 表示参数
        /// </summary>
        private T _Object;

        /// <summary>
        /// 定时器
        /// </summary>
        private System.Timers.Timer _Timer;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="obj">初始化参数</param>
        /// <param name="interval">调用时间</param>
        /// <param name="autoReset">是否周期性调用</param>
        public SimpleTimer(T obj, double interval, bool autoReset)
        {
            Object = obj;
            // Interval is in milliseconds and System.Timers.Timer rejects values of zero or less,
            // so such input becomes 100 ms; for example, interval -5 gives a 100 ms timer.
            if (interval <= 0) interval = 100;
            Timer = new System.Timers.Timer() { AutoReset = autoReset, Interval = interval };
        }

        /// <summary>
        /// Elapsed handlers run on a thread-pool thread unless a SynchronizingObject is set on
        /// Timer, so the callback must not assume it runs on the caller's thread.
        /// </summary>
        private void _Timer_Elapsed1(object sender, ElapsedEventArgs e)
        {
            _Action1(Object);
        }

        private void _Timer_Elapsed2(object sender, ElapsedEventArgs e)
        {
            _Action2(Object, e);
        }

        private void _Timer_Elapsed3(object sender, ElapsedEventArgs e)
        {
            // Passing Timer lets a callback call Stop or change Interval during a tick.
            _Action3(Object, Timer);
        }

        private void _Timer_Elapsed4(object sender, ElapsedEventArgs e)
        {
            _Action4(Object, Timer, e);
        }

        /// <summary>
        /// 运行时器
        /// </summary>
        /// <param name="action">调用方法</param>
        public void Run(Action<T> action)
        {
            // The null check comes before anything is stored or subscribed, so a null action
            // leaves the timer untouched.
            if (action == null) throw new ArgumentNullException("action");
            _Action1 = action;
            // Each Run call adds one more handler to Elapsed, and handlers added by earlier Run
            // calls stay subscribed.
            Timer.Elapsed += _Timer_Elapsed1;
            Timer.Start();
        }

        /// <summary>
        /// 运行时器
        /// </summary>
        /// <param name="action">调用方法</param>
        public void Run(Action<T, ElapsedEventArgs> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            _Action2 = action;
            Timer.Elapsed += _Timer_Elapsed2;
            Timer.Start();
        }

        /// <summary>
        /// 运行时器
        /// </summary>
        /// <param name="action">调用方法</param>
        public void Run(Action<T, System.Timers.Timer> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            _Action3 = action;
            Timer.Elapsed += _Timer_Elapsed3;
            Timer.Start();
        }

        /// <summary>
        /// 运行时器
        /// </summary>
        /// <param name="action">调用方法</param>
        public void Run(Action<T, System.Timers.Timer, ElapsedEventArgs> action)
        {
            if (action == null) throw new ArgumentNullException("action");
            _Action4 = action;
            Timer.Elapsed += _Timer_Elapsed4;
            Timer.Start();
        }

        /// <summary>
        /// 表示参数
        /// </summary>
        public T Object
        {
            get { return _Object; }
            // Set only in the constructor, so every tick passes the same argument.
            private set { _Object = value; }
        }

        /// <summary>
        /// 定时器
        /// </summary>
        public System.Timers.Timer Timer
        {
            get { return _Timer; }
            private set { _Timer = value; }
        }
    }
}
