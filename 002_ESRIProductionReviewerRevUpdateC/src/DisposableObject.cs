namespace ESRI.Production.Reviewer.RevUpdateCore
{
  using System;

  public class DisposableObject : IDisposable
  {
    protected bool mbIsDisposed = false; //dispose status flag

    public DisposableObject() { }

    protected virtual void Dispose(bool disposing)
    {
      // Later calls skip release once the flag is set.
      if (!mbIsDisposed)
      {
        // Only an explicit Dispose call suppresses finalization; the finalizer passes false.
        if (disposing)
        {
          //Suppress finalization of this disposed instance
          GC.SuppressFinalize(this);
        }
      }
      mbIsDisposed = true; //flag to true to indicate resources are released
    }

    public void Dispose()
    {
      Dispose(true);
    }

    ~DisposableObject()
    {
      Dispose(false);
    }
  }
}
