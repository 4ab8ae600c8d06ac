/*
 * Watches PagePrintDocuments through one shared instance: Add subscribes to the print events, and
 * each BeginPrint creates a PrintJob armed with a one-shot timer. Each page that reports more
 * pages extends that timer. EndPrint, Canceled or the timer expiring remove the job, and on expiry
 * CancelPrint is called first. Both lists are guarded by lock(this), and Dispose waits on that
 * monitor until RemovePrintJob signals that no jobs remain.
 */
using System;
using System.Diagnostics;  // Debug
using System.Drawing.Printing;  // PrintDocument, *EventArgs
using System.Threading;  // Monitor, Timeout

namespace Drareno.Printer 
{
  // @class PrintDocObserver
  // @doc Class to monitor all active print docs.
  public class PrintDocObserver : IDisposable 
  {
    /// <summary>
    /// The time granted per step, in milliseconds: 60 seconds for the start and another 60 for each
    /// further page.
    /// </summary>
    private static readonly int       TIMEOUT = 60000;  // ms
    /// <summary>
    /// Created when the type is first initialised, and reached only through the static wrappers
    /// below.
    /// </summary>
    private static PrintDocObserver   _instance = new PrintDocObserver();

    private bool        _disposed;
    private System.Collections.ArrayList _printDocs;
    private System.Collections.ArrayList _printJobs;

    internal static void AddPrintDocument(PagePrintDocument doc) 
    {
      _instance.Add(doc);
    }
    internal static void RemovePrintDocument(PagePrintDocument doc)
    {
      _instance.Remove(doc);
    }
    internal static void Terminate() 
    {
      _instance.Dispose();
    }

    /*===============================*/ 
    private PrintDocObserver() 
    { // Called once only
      _disposed   = false;
      _printDocs  = new System.Collections.ArrayList();
      _printJobs  = new System.Collections.ArrayList();
    }
    public void Dispose() 
    { // @interface IDisposable.Dispose
      try {
        lock (this) 
        {
          while (_printJobs.Count > 0) 
          {
            Debug.WriteLine("[PrintDocObserver.Dispose] *Wait* Active PrintJobs=" + _printJobs.Count);
            // Wait releases the lock, so event handlers and timer callbacks can still enter
            // RemovePrintJob, whose Pulse wakes this loop once the job list is empty.
            Monitor.Wait(this);
          }
          // After this point, Add and Remove ignore further calls.
          _disposed = true;
          _printDocs.Clear();
          _printJobs.Clear();
        }
      } catch (System.Exception e) {
        Debug.WriteLine("[PrintDocObserver.Dispose] caught: " + e.ToString() + "\n" + e.StackTrace.ToString());
      }
    }

    /*======== PrintDocument callbacks ==========*/ 
    private void Add(PagePrintDocument doc) 
    {
      try {
        lock (this) 
        {
          // Adding the same document again is ignored, so its handlers are never subscribed twice.
          if (! _disposed && ! _printDocs.Contains(doc)) 
          {
            _printDocs.Add(doc);
            
            doc.Canceled        += new System.EventHandler(this.OnCanceled);
            doc.BeginPrint      += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            doc.EndPrint        += new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
            doc.PrintPage       += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);

          }
        }      
      } catch (System.Exception e) {
        Debug.WriteLine("Add: " + e.ToString() + "\n\n" + e.StackTrace.ToString());
      }
    }
    
    private void Remove(PagePrintDocument doc) 
    {
      try {
        lock (this) 
        {
          if (! _disposed && _printDocs.Contains(doc)) 
          {
            _printDocs.Remove(doc);

            // A freshly built delegate unsubscribes correctly because delegate equality compares
            // the target and the method.
            doc.Canceled        -= new System.EventHandler(this.OnCanceled);
            doc.BeginPrint      -= new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
            doc.EndPrint        -= new System.Drawing.Printing.PrintEventHandler(OnEndPrint);
            doc.PrintPage       -= new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);
          }
        }      
      } catch (System.Exception e) {
        Debug.WriteLine("Remove: " + e.ToString() + "\n\n" + e.StackTrace.ToString());
      }
    }

    private PrintJob LookupPrintJob(PagePrintDocument doc) 
    {
      lock (this) 
      {
        if (doc != null) 
        {
          foreach (PrintJob job in _printJobs) 
          {
            if (job.PrintDoc == doc) 
            {
              return job;
            }
          }
        }
        return null;
      }
    }

    private void AddPrintJob(PagePrintDocument doc) 
    {
      try {
        if (doc != null) 
        {
          PrintJob job;
          lock (this) 
          {
            job = new PrintJob(doc);
            // TimeOut records the total due time, so that OnPrintPage can extend it cumulatively.
            job.TimeOut = TIMEOUT;
            // The callback receives the job as its state and runs on a thread-pool thread, outside
            // this lock.
            job.Timer = new System.Threading.Timer(
              new System.Threading.TimerCallback(this.OnTimeout), job, TIMEOUT, Timeout.Infinite);
            _printJobs.Add(job);
          }
        }
      } catch (System.Exception e) {
        Debug.WriteLine("AddPrintJob: " + e.ToString() + "\n\n" + e.StackTrace.ToString());
      }
    }

    // Termination of a PrintJob from one of the PagePrintDoc data output events, or if
    // the Observer explicitly terminates a PrintJob that has expired ...
    private void RemovePrintJob(PrintJob job) 
    {
      try {
        if (job != null) 
        {
          lock (this) 
          {
            if (_printJobs.Contains (job)) 
            {
              _printJobs.Remove(job);
              
              // The timer is disarmed so that a job already removed through EndPrint or Canceled
              // does not time out afterwards.
              job.Timer.Change(Timeout.Infinite, Timeout.Infinite);
              job.Timer = null;
            }
            if (_printJobs.Count < 1) 
            {
              // Wakes Dispose, which may be blocked in Monitor.Wait; Pulse must be called while
              // holding the lock, as it is here.
              Monitor.Pulse(this);
            }
          }
        }
      } catch (System.Exception e) {
        Debug.WriteLine("RemovePrintJob: " + e.ToString() + "\n\n" + e.StackTrace.ToString());
      }
    }

    /*======== Events (PagePrintDoc data output) ==============*/
    private void OnBeginPrint(object sender, PrintEventArgs e) 
    {
      try {
        PagePrintDocument doc = sender as PagePrintDocument;
        // Only one job exists per document, so a repeated BeginPrint keeps the existing timer
        // instead of restarting it.
        if (LookupPrintJob(doc) == null) 
        {
          AddPrintJob(doc);
        }
      } catch (System.Exception except) {
        Debug.WriteLine("BeginPrint: " + except.ToString() + "\n\n" + except.StackTrace.ToString());
      }
    }

    private void OnPrintPage(object sender, PrintPageEventArgs e) 
    {
      try {
        PagePrintDocument doc = sender as PagePrintDocument;
        if (doc != null) 
        {
          PrintJob job = LookupPrintJob(doc);
          if (job == null) 
          {
            // A page arriving with no job, for example after a timeout has removed it, cancels the
            // printout.
            e.Cancel = true;
          } else if (e.HasMorePages) 
          {
            // The due time grows with each page: 60000 becomes 120000, then 180000, and the timer
            // is re-armed to fire that long from the current page.
            job.TimeOut += TIMEOUT;
            job.Timer.Change(job.TimeOut, Timeout.Infinite);
          }
        }
      } catch (System.Exception except) {
        Debug.WriteLine("PrintPage: " + except.ToString() + "\n\n" + except.StackTrace.ToString());
      }
    }

    private void OnEndPrint(object sender, PrintEventArgs e) 
    {
      try {
        PrintJob job = LookupPrintJob(sender as PagePrintDocument);
        // RemovePrintJob accepts a null job, so an end event for an untracked document changes
        // nothing.
        RemovePrintJob(job);
      } catch (System.Exception except) {
        Debug.WriteLine("EndPrint: " + except.ToString() + "\n\n" + except.StackTrace.ToString());
      }
    }

    private void OnCanceled(object sender, EventArgs e) 
    {
      try {
        PrintJob job = LookupPrintJob(sender as PagePrintDocument);
        RemovePrintJob(job);
      } catch (System.Exception except) {
        Debug.WriteLine("Canceled: " + except.ToString() + "\n\n" + except.StackTrace.ToString());
      }
    }

    private void OnTimeout(object sender) 
    {
      try {
        PrintJob job = sender as PrintJob;
        // The job here is the state object passed when the timer was created.
        if (job.PrintDoc != null) 
        {
          job.PrintDoc.CancelPrint();
        }
        RemovePrintJob(job);
      } catch (System.Exception e) {
        Debug.WriteLine("Timeout: " + e.ToString() + "\n\n" + e.StackTrace.ToString());
      }
    }

    private class PrintJob 
    { // Descriptor of one print job
      public PagePrintDocument  PrintDoc;
      public System.Threading.Timer Timer;
      public int                TimeOut;

      public PrintJob(PagePrintDocument doc) 
      {
        this.PrintDoc = doc;
      }
      public override string ToString() 
      {
        // For a TimeOut of 150000, secs is 150, min is 2 and sec is 30, giving "2:30 min".
        int secs = (TimeOut / 1000);
        int min = secs / 60;
        int sec = secs - (min * 60);
        return "[PrintJob] doc=" + PrintDoc.ToString() + ", timeOut=" + min + ":" + sec.ToString("00") + " min";
      }
    }
  }
}
