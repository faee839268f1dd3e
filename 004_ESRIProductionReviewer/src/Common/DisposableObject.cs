using System;

// base class providing the standard dispose pattern
namespace ESRI.Production.Reviewer.Common
{
	/// <summary>
	/// Overrides of Dispose(bool) that skip the base call leave mbIsDisposed false and the
	/// finalizer queued.
	/// </summary>
	public class DisposableObject : IDisposable
	{
		// flag for indicating whether the object has been disposed
		protected bool mbIsDisposed;

		/// <summary>Default Constructor</summary>
		public DisposableObject()
		{

		}

		/// <summary>Dispose(). Call the Dispose(true) version to force object cleanup in the deriving object.</summary>
		/// <param name="disposing">bool argument</param>
		protected virtual void Dispose(bool disposing)
		{
			// disposing allows for overrides to dispose on the deriving object
			if (!mbIsDisposed)
			{
				// The finalizer passes false, so that path only sets the flag.
				if (disposing)
				{
					// After an explicit Dispose the finalizer is no longer needed, so it is
					// removed from the finalization queue here; skipping this lets Dispose(false)
					// run again later.
					GC.SuppressFinalize(this);
				}
			}
			// do not allow the dispose method to be executed more than once.
			mbIsDisposed = true;
		}

		/// <summary>Use this method to cleanup members of the object explicitly.</summary>
		public void Dispose()
		{
			// dispose of the object's members
			Dispose(true);
		}

		/// <summary>Destructor. If the object is not explicitly cleaned up before going out of scope by the garbage collector,
		/// the finalizer will be run.</summary>
		~DisposableObject()
		{
			// The Dispose() method has not been called yet, so cleanup the object.
			Dispose(false);
		}
	}
}
