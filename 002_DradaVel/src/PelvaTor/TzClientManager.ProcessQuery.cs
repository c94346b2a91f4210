/*
 * Sends one query at a time over a shared channel and blocks the caller until the reply arrives,
 * the connection drops or the wait is cancelled. Each call registers a TzQueryData entry under the
 * query's GUID and appends its wait event to a shared queue, then waits for the event queued
 * before it, so callers are served in arrival order. While waiting it polls with a timeout,
 * pumping Windows messages, calling the caller's handler and raising progress events. The result
 * is always a TzQuery whose Result reflects how the call ended, and error fields on the manager
 * are updated from it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using IxtaVik;

namespace PelvaTor
{
    public partial class TzClientManager : IMessageFilter, IDisposable
    {
        #region Send TzCommandLine

        // Синхронность отсылки запросов
        public TzQuery ProcessQuery(TzQuery sendQuery, bool withEvents, NullEventHandler handler)
        {
            // Stays null until one of the exit paths below assigns it.
            TzQuery query = null;

            if (useAppDoEvents)
            {
                Application.DoEvents();
            }

            try
            {
                Guid uidSender = sendQuery.CmdGUID;

                // Short-circuits before anything is registered, so no cleanup is needed on this
                // path.
                if (isDisconnectRequired)
                {
                    query = new TzQuery();
                    query.Copy(sendQuery);
                    query.Result = TzCommandError.DISCONNECT_REQUIRED;
                    return query;
                }

                if (isConnected)
                {
                    // Records whether SendLocker was taken, so the finally releases it only then;
                    // a cancellation while waiting on the previous query returns before the lock
                    // is taken.
                    bool locked = false;
                    
                    // The entry is keyed by the query's GUID so the reply can be matched back to
                    // this call.
                    TzQueryData data = new TzQueryData(uidSender);

                    try
                    {
                        // Регистрация запроса
                        lock (dataQueries.SyncRoot)
                            dataQueries.Add(uidSender, data);

                        ManualResetEvent prevEvent = null;
                        ManualResetEvent reciveEvent = data.waitRecieveEvent;

                        // Регистрация очереди запросов
                        lock (waitQueries)
                        {
                            // The count is read before adding, so count - 1 is the previous tail;
                            // e.g. with two queued events, ours goes to index 2 and we wait on
                            // index 1.
                            int count = waitQueries.Count;

                            // Добавление в очередь
                            waitQueries.Add(data.waitEvent);

                            // Получение предшествующего
                            if (count > 0)
                            {
                                prevEvent = waitQueries[count - 1];
                            }
                        }

                        // Ожидание окончания предшествующей обработки
                        if (prevEvent != null)
                        {
                            // Polls in steps of delay; after each timeout it pumps messages, calls
                            // the handler, and gives up with a cancelled copy if the link dropped
                            // or processing was aborted or interrupted.
                            while (!prevEvent.WaitOne(delay, false))
                            {
                                if (useAppDoEvents)
                                {
                                    Application.DoEvents();
                                }

                                if (handler != null)
                                {
                                    handler();
                                }

                                if (!isConnected || isAbortProcessing || isInterruptProcessing)
                                {
                                    query = new TzQuery();
                                    query.Copy(sendQuery);
                                    query.Cancel();
                                    return query;
                                }
                            }
                        }

                        // Блокировка параллельных процессов отсылки в канал
                        SendLocker.Lock();
                        locked = true;

                        // Посылка команды
                        bool sended = SendQuery(sendQuery);

                        // Засекаем время
                        DateTime beginTime = DateTime.Now;

                        // beginTime is taken before the send event is raised, so time spent in its
                        // handlers counts toward the reported wait span.
                        TzDelegateProvider.GenerateEvent(OnSendData, sendQuery);

                        // When SendQuery returns false, no reply is awaited and the result is
                        // IN_PROGRESS.
                        if (sended)
                        { // Ожидание выполнения команды

                            sended = true;

                            // Waits for the reply event; each timeout reports the elapsed time,
                            // e.g. with delay 100 the third timeout reports about 300 ms.
                            while (!reciveEvent.WaitOne(delay, false))
                            {
                                DateTime curTime = DateTime.Now;
                                TimeSpan span = curTime.Subtract(beginTime);

                                TzDelegateProvider.GenerateEvent(OnWaitData, new TimeSpanEventArgs(span));

                                if (useAppDoEvents)
                                {
                                    Application.DoEvents();
                                }

                                if (handler != null)
                                {
                                    handler();
                                }

                                // Обрыв по неактивному соединению
                                if (!isConnected)
                                {
                                    // Clearing sended skips reading a reply for this query, so the
                                    // DISCONNECT result set here stays.
                                    sended = false;
                                    query = new TzQuery();
                                    query.Copy(sendQuery);
                                    query.Result = TzCommandError.DISCONNECT;
                                    break;
                                }

                                // The interrupt flag is reset here, so one interruption ends only
                                // the current wait; isAbortProcessing is cleared only when a reply
                                // is read.
                                if (isInterruptProcessing)
                                {
                                    sended = false;

                                    isInterruptProcessing = false;
                                    query = new TzQuery();
                                    query.Copy(sendQuery);
                                    query.Result = TzCommandError.INTERRUPTION;
                                    break;
                                }
                            }

                            if (sended)
                            {
                                lock (dataQueries.SyncRoot)
                                {
                                    // Read under the same lock used for registration; if no reply
                                    // query was stored, query stays null.
                                    TzQueryData recieveData = (TzQueryData) dataQueries[uidSender];

                                    if (recieveData.query != null)
                                    {
                                        isAbortProcessing = false;
                                        query = recieveData.query;
                                        // The reply object takes the sender and sender form from
                                        // the outgoing query.
                                        query.Sender = sendQuery.Sender;
                                        query.SenderForm = sendQuery.SenderForm;
                                    }
                                }
                            }
                        }
                        else
                        {
                            query = new TzQuery();
                            query.Copy(sendQuery);
                            query.Result = TzCommandError.IN_PROGRESS;
                        }

                        // On the IN_PROGRESS path this measures only the time spent raising the start
                        // event.
                        DateTime endTime = DateTime.Now;
                        TimeSpan span2 = endTime.Subtract(beginTime);

                        // The final span is reported even after a disconnect or interruption,
                        // followed by the read event with the resulting query.
                        TzDelegateProvider.GenerateEvent(OnWaitData, new TimeSpanEventArgs(span2));

                        TzDelegateProvider.GenerateEvent(OnReadData, query);
                        if (handler != null)
                        {
                            handler();
                        }
                    }
                    finally
                    {
                        // Runs on every exit from the registered section, including the
                        // cancellation return, so the entry and the wait event never stay
                        // registered.
                        if (dataQueries != null)
                        {
                            lock (dataQueries.SyncRoot)
                            {
                                if (dataQueries.ContainsKey(uidSender))
                                {
                                    dataQueries.Remove(uidSender);
                                }
                            }
                        }

                        if (waitQueries != null && data != null)
                        {
                            lock (waitQueries)
                            {
                                // Removing the wait event means callers that join the queue
                                // afterwards no longer pick it as their predecessor.
                                if (waitQueries.Contains(data.waitEvent))
                                {
                                    waitQueries.Remove(data.waitEvent);
                                }
                            }

                            data.Dispose();
                        }
                        // Released last, after the entry is unregistered and disposed.
                        if (locked)
                        {
                            SendLocker.Unlock();
                        }
                    }
                }
                else
                {
                    // Not connected: returns a copy marked DISCONNECT without sending.
                    query = new TzQuery();
                    query.Copy(sendQuery);
                    query.Result = TzCommandError.DISCONNECT;
                }
            }
            catch (Exception)
            {
                // Any exception inside the send path replaces the result with
                // INTERNAL_API_EXCEPTION on a copy of the outgoing query.
                query = new TzQuery();
                query.Copy(sendQuery);
                query.Result = TzCommandError.INTERNAL_API_EXCEPTION;
            }
            finally
            {
                try 
                {
                    // Stores the error code and texts on the manager for later reads; exceptions
                    // here and in the events are swallowed, so they never change the returned
                    // query.
                    cmdError = query.GetErrorMessage(out errorCaption, out errorMessage, out errorDescription);

                    if (withEvents) 
                    {
                        GenerateEvents(query);
                    }
                }
                catch (Exception) 
                {
                }
            }
            return query;
        }

        /// <summary>
        /// Runs ProcessQuery with events raised and no handler, disposes the returned query and
        /// returns only its result code.
        /// </summary>
        public TzCommandError Query(TzQuery sendQuery)
        {
            using (TzQuery query = ProcessQuery(sendQuery, true, null))
            {
                return query.Result;
            }
        }
        #endregion
    }
}
