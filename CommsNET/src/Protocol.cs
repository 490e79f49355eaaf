/*
 * Wraps a CommsNETPort.CommsPort that a derived class must assign, and forwards open, close, send,
 * read and byte-count calls to it, picking the blocking or async port call by the mode fixed at
 * Open. The base constructor leaves the port null, so Open, Send, Read and BytesRead throw
 * NullReferenceException until a subclass sets it, while Close then does nothing. Handlers added
 * through AddHandler get the progress events that subclasses raise with FireEvent. Dispose or the
 * finalizer closes an open port, disposes it and clears the field.
 */
using System;
using System.Linq;
using CommsNETPort;

namespace CommsNET
{
    //abstract base class that all protocols inherit from

    public abstract class Protocol : IDisposable
    {
        protected CommsNETPort.CommsPort m_pPort;

        protected event System.ComponentModel.ProgressChangedEventHandler CommsEvent;

        /// <summary>
        /// Set by Open and read by Close, Send and Read, so a port opened async is also closed,
        /// written and read through the async calls.
        /// </summary>
        protected bool m_async;

        public Protocol()
        {
            m_pPort = null;
            m_async = false;

            return;
        }

        /// <summary>
        /// Runs only if Dispose was not called, since Dispose suppresses finalization, and repeats
        /// the close-and-dispose steps.
        /// </summary>
        ~Protocol()
        {
            if(m_pPort != null)
            {
                if(m_pPort.IsOpen()){
                    Close();
                }
                m_pPort.Dispose();
                m_pPort = null;
            }

            return;
        }

        //Public interface for protocols to inherit from

        public virtual void Open(string strName, bool useAsyncComms, object args)
        {
            //Throw exception if pPort is NULL
            if(null != m_pPort)
            {
                m_async = useAsyncComms;
                if(!useAsyncComms)
                {
                    m_pPort.Open(strName, args);
                }
                else
                {
                    m_pPort.OpenAsync(strName, args);
                }
                return;
            }
            throw new System.NullReferenceException();
        }
        public virtual void Close()
        {
            if(null != m_pPort)
            {
                if(!m_async)
                {
                    m_pPort.Close();
                }
                else
                {
                    m_pPort.CloseAsync();
                }
            }

            return;
        }
        public virtual void Send(byte[] buffer, int length)
        {
            if(null != m_pPort)
            {
                if(!m_async)
                {
                    m_pPort.Send(buffer, length);
                }
                else
                {
                    m_pPort.SendAsync(buffer, length);
                }
                return;
            }

            throw new System.NullReferenceException();
        }
        public virtual void Read(byte[] buffer, int length)
        {
            if(null != m_pPort)
            {
                if(!m_async)
                {
                    m_pPort.Read(buffer, length);
                }
                else
                {
                    m_pPort.ReadAsync(buffer, length);
                }
                return;
            }
            throw new System.NullReferenceException();
        }
        public virtual int BytesRead()
        {
            if(null != m_pPort)
            {
                return m_pPort.BytesRead();
            }
            throw new System.NullReferenceException();
        }

        public void AddHandler(System.ComponentModel.ProgressChangedEventHandler handler)
        {
            // Removing first means adding the same handler twice leaves one subscription, so it
            // runs once per event; removing a handler not yet subscribed has no effect.
            CommsEvent -= handler; // remove possible previous handler
            CommsEvent += handler;

            return;
        }

        protected void FireEvent(CommsProgressState state)
        {
            //Don't want to throw an exception from within the function because it would not be caught.
            System.ComponentModel.ProgressChangedEventArgs args = new System.ComponentModel.ProgressChangedEventArgs((int)state, null);

            if(CommsEvent!=null)
            {
                CommsEvent(this, args);
            }

            return;
        }

        /// <summary>
        /// Both branches close an open port, dispose it and null the field, so later calls see no
        /// port.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(null != m_pPort)
                {
                    if(m_pPort.IsOpen())
                    { 
                        Close();
                    }
                    m_pPort.Dispose();
                    m_pPort = null;
                }
            }
            else
            {
                if(null != m_pPort)
                {
                    if(m_pPort.IsOpen())
                    { 
                        Close();
                    }
                    m_pPort.Dispose();
                    m_pPort = null;
                }
            }
            return;
        }

        public void Dispose()
        {
            Dispose(true);
            // The port is already released here, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
