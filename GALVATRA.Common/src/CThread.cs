using System;
using System.Web;
using System.Threading;
using System.Security.Principal;


namespace GALVATRA.Common
{
    /// <summary>
    /// 线程类
    /// </summary>
    public class CThread
    {

        /// <summary>
        /// 线程状态
        /// </summary>
        public enum ThreadState
        {
            /// <summary>
            /// 无状态，初始化状态
            /// </summary>
            None,
            /// <summary>
            /// 执行状态
            /// </summary>
            Running,
            /// <summary>
            /// 已停止
            /// </summary>
            Stoped
        }

        /// <summary>
        /// 线程回调接口
        /// </summary>
        public delegate void ThreadCallBack(CThread Sender);

        /// <summary>
        /// 参数
        /// </summary>
        public object Argument;

        /// <summary>
        /// 当前Http上下文对象
        /// </summary>
        public HttpContext Contexts = HttpContext.Current;

        /// <summary>
        /// 线程组
        /// </summary>
        public Thread MainThread;

        /// <summary>
        /// 当前标识
        /// </summary>
        public WindowsIdentity Identity = WindowsIdentity.GetCurrent();

        /// <summary>
        /// 线程回调事件
        /// </summary>
        private event ThreadCallBack MainCallBack;

        /// <summary>
        /// 线程内的异常。最好在线程内部捕获该异常，否则会出现无响应问题
        /// </summary>
        public Exception StandardError;

        /// <summary>
        /// 构建
        /// </summary>
        /// <param name="Name">线程名称</param>
        /// <param name="CallBack">线程执行方法</param>
        public CThread(string Name, ThreadCallBack CallBack)
        {
            // The callback is stored before the thread starts because Start runs on the new thread
            // and reads it. The field initializers for Contexts and Identity have already run on
            // the constructing thread, so they hold the caller's request and Windows account.
            this.MainCallBack = CallBack;
            MainThread = new Thread(new ThreadStart(this.Start));
            MainThread.Name = Name;
            MainThread.Start();
        }

        /// <summary>
        /// 线程休眠
        /// </summary>
        /// <param name="Milliseconds">休眠毫秒</param>
        public static void Sleep(int Milliseconds)
        {
            Thread.Sleep(Milliseconds);
        }

        /// <summary>
        /// 启动线程
        /// </summary>
        public void Start()
        {
            try
            {
                // This builds an identity from the token captured at construction, so the callback
                // runs as the caller and not as the process account.
                WindowsIdentity wi = new WindowsIdentity(Identity.Token);
                wi.Impersonate();
                if (MainCallBack != null)
                {
                    // Start is also the thread entry point. Calling it directly runs the callback
                    // a second time, on the calling thread.
                    MainCallBack(this);
                }
            }
            catch (Exception ex)
            {
                //如果在线程内出现的异常这里可以捕获，这里的异常可以是线程内部方法导致的。
                StandardError = ex;
            }
            finally
            {
                GC.Collect();
            }

        }


    }
}
