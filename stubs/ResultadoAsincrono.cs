// Stand-in helper for the IAsyncResult objects that XNA's Guide and StorageDevice
// hand back from their Begin... methods. Not an XNA type: it carries the result (or the
// error) of an operation until the matching End... method collects it.
using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace JuegoElectrico
{
    internal sealed class ResultadoAsincrono : IAsyncResult
    {
        private readonly AsyncCallback callback;
        private ManualResetEvent espera;
        private volatile bool completado;
        private object resultado;
        private Exception error;

        public ResultadoAsincrono(AsyncCallback callback, object state)
        {
            this.callback = callback;
            AsyncState = state;
        }

        public object AsyncState { get; }
        public bool CompletedSynchronously { get; private set; }
        public bool IsCompleted => completado;

        public WaitHandle AsyncWaitHandle
        {
            get
            {
                lock (this)
                {
                    if (espera == null) espera = new ManualResetEvent(completado);
                    return espera;
                }
            }
        }

        // Ends the operation with a result (or an error that End... rethrows) and calls back.
        public void Completar(object resultado, Exception error, bool sincrono)
        {
            lock (this)
            {
                if (completado) throw new InvalidOperationException("The operation has already completed.");
                this.resultado = resultado;
                this.error = error;
                CompletedSynchronously = sincrono;
                completado = true;
                espera?.Set();
            }
            callback?.Invoke(this);
        }

        // What End... returns: the result, or the operation's error rethrown.
        public static object Recoger(IAsyncResult result)
        {
            if (result == null) throw new ArgumentNullException(nameof(result));
            if (!(result is ResultadoAsincrono r)) throw new ArgumentException("This IAsyncResult did not come from this API.", nameof(result));
            if (!r.completado) throw new InvalidOperationException("The operation has not completed yet; wait for IsCompleted.");
            if (r.error != null) ExceptionDispatchInfo.Capture(r.error).Throw();
            return r.resultado;
        }
    }
}
