/*
 * Forwards each database operation to an injected INMDatabaseService and records where it was
 * called from, using caller-info parameters that the compiler fills in at each call site. Every
 * public method except InitializeTable goes through one of two RunLogged overloads. These start
 * the store call with Task.Run, trace a start line and then a finish or fault line tagged with a
 * per-call number, and return the task. The "+" and "-" prefixes mark start and end. Trace lines
 * are written only while the configuration service reports UseDatabaseLogging as true, and that
 * flag is read again for every line.
 */
using MvvmCross.Platform;
using QuasaDex.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CydeRo.Core
{
    /// <summary>
    /// Wraps every database call so it runs on the thread pool and can be traced back to the
    /// calling file, line and member.
    /// </summary>
    public class DatabaseService : IDatabaseService
	{
		/// <summary>
		/// Not cached: Trace asks it for the logging flag on every message.
		/// </summary>
		private readonly IConfigurationService _configurationService;
		/// <summary>
		/// The underlying store; this class only adds threading and tracing around its calls.
		/// </summary>
		private readonly INMDatabaseService _databaseService;
		/// <summary>
		/// Shared by all operations; each id is drawn on the calling thread before the work is
		/// queued.
		/// </summary>
		private readonly Random _random = new Random();

		/// <summary>
		/// Both dependencies are stored as given, without checks.
		/// </summary>
		public DatabaseService(
			IConfigurationService configurationService, 
			INMDatabaseService databaseService)
		{
			_configurationService = configurationService;
			_databaseService = databaseService;
		}

		/// <summary>
		/// The tag passed to Mvx.TaggedTrace, so these lines can be filtered by the class name.
		/// </summary>
		private string MvxTraceTag => nameof(DatabaseService);

        /// <summary>
        /// Runs synchronously on the calling thread, unlike the other operations.
        /// </summary>
        public void InitializeTable<TObject>([CallerFilePath] string callerFilePath = "",[CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			Trace("+ <Calling Thread> executing InitializeTable called from " + CreateCodeLocationString(callerFilePath, callerLineNumber, callerMemberName));
			// There is no try/catch here, so a store exception goes straight to the caller and the
			// "-" finished line is not written.
			_databaseService.InitializeTable<TObject>();
			Trace("- <Calling Thread> finished InitializeTable");
		}

		public Task<TObject> Get<TObject>(object primaryKey, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			// RunLogged's own CallerMemberName is filled with "Get" at this call, which names the
			// operation; the forwarded values describe the external caller.
			return RunLogged(() => _databaseService.Get<TObject>(primaryKey), callerFilePath, callerMemberName, callerLineNumber);
		}

        public Task<IList<TObject>> GetAll<TObject>(Expression<Func<TObject, bool>> filter = null, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			// A null filter, the default, is forwarded unchanged to the store.
			return RunLogged(() => _databaseService.GetAll(filter), callerFilePath, callerMemberName, callerLineNumber);
        }

		public Task InsertOrReplace<TObject>(TObject obj, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.InsertOrReplace(obj), callerFilePath, callerMemberName, callerLineNumber);
		}

		public Task InsertOrReplaceAll<TObject>(IEnumerable<TObject> objects, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.InsertOrReplaceAll(objects), callerFilePath, callerMemberName, callerLineNumber);
		}

		/// <summary>
		/// The type argument must be given explicitly, because it cannot be inferred from an object
		/// key. Passing a TObject instance instead picks the object-based overload below, since
		/// TObject is more specific than object.
		/// </summary>
		public Task Delete<TObject>(object primaryKey, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.Delete<TObject>(primaryKey), callerFilePath, callerMemberName, callerLineNumber);
		}

		/// <summary>
		/// A sequence of TObject also converts to IEnumerable&lt;object&gt; by covariance, but the
		/// TObject overload below wins as more specific. Value-type keys such as a List&lt;int&gt;
		/// do not convert and must be boxed to object first.
		/// </summary>
		public Task DeleteAll<TObject>(IEnumerable<object> primaryKeys, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.DeleteAll<TObject>(primaryKeys), callerFilePath, callerMemberName, callerLineNumber);
		}

		public Task Delete<TObject>(TObject obj, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.Delete(obj), callerFilePath, callerMemberName, callerLineNumber);
		}

		public Task DeleteAll<TObject>(IEnumerable<TObject> objects, [CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.DeleteAll(objects), callerFilePath, callerMemberName, callerLineNumber);
		}

		public Task<int> GetRowCount<TObject>([CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0) where TObject : NMDatabaseObject, new()
		{
			return RunLogged(() => _databaseService.GetRowCount<TObject>(), callerFilePath, callerMemberName, callerLineNumber);
		}

		/// <summary>
		/// The traced operation name is "ResetAllData", although the store call is WipeDatabase.
		/// </summary>
		public Task ResetAllData([CallerFilePath] string callerFilePath = "", [CallerMemberName] string callerMemberName = "", [CallerLineNumber] int callerLineNumber = 0)
		{
			return RunLogged(() => _databaseService.WipeDatabase(), callerFilePath, callerMemberName, callerLineNumber);
		}

		#region Logging Helpers
		/// <summary>
		/// Exceptions from the callback are logged and rethrown, so the returned task faults
		/// when the operation fails.
		/// </summary>
		private Task RunLogged(Action callback, string originalCallerFilePath, string originalCallerMemberName, int originalCallerLineNumber, [CallerMemberName] string callerMemberName = "")
		{
			// The random id only links the start and end trace lines of one call; ids are not
			// guaranteed unique.
			int taskId = _random.Next();

			// The start trace also runs on the pool thread, so its timestamp reflects when the
			// work actually began.
			return Task.Run(() =>
			{
                try
				{
					// The caller file path is reduced to its file name here and again inside
					// CreateCodeLocationString; applying it twice leaves the name unchanged.
					Trace($"+ <Task:{taskId}> executing {callerMemberName} called from {CreateCodeLocationString(System.IO.Path.GetFileName(originalCallerFilePath), originalCallerLineNumber, originalCallerMemberName)}");

					callback.Invoke();

					Trace($"- <Task:{taskId}> finished executing {callerMemberName}");
				}
				catch (Exception e)
				{
					// Interpolating the exception uses its ToString, so the log line includes the
					// type, message and stack trace.
					Trace($"- <Task:{taskId}> faulted executing {callerMemberName} with exception {e}");
					// A bare throw keeps the original stack; Task.Run stores the exception in the
					// returned task, and awaiting that task rethrows it.
					throw;
				}
			});
		}

		/// <summary>
		/// When the callback throws, the exception is logged and rethrown, so the returned task
		/// faults.
		/// </summary>
		private Task<TObject> RunLogged<TObject>(Func<TObject> callback, string originalCallerFilePath, string originalCallerMemberName, int originalCallerLineNumber, [CallerMemberName] string callerMemberName = "")
		{
			int taskId = _random.Next();

			return Task.Run(() =>
			{
                try
				{
					Trace($"+ <Task:{taskId}> executing {callerMemberName} called from {CreateCodeLocationString(System.IO.Path.GetFileName(originalCallerFilePath), originalCallerLineNumber, originalCallerMemberName)})");

					// The result is held so the finish line is written before it is returned.
					var result = callback.Invoke();

					Trace($"- <Task:{taskId}> finished executing {callerMemberName}");

					return result;
				}
				catch (Exception e)
				{
					Trace($"- <Task:{taskId}> faulted executing {callerMemberName} with exception {e}");
					throw;
				}
			});
		}
		private string CreateCodeLocationString(string filePath, int lineNumber, string memberName)
		{
			// GetFileName drops the directory, so "/src/App/Foo.cs" becomes "Foo.cs"; a bare file
			// name comes back unchanged.
			return $"{System.IO.Path.GetFileName(filePath)}:{lineNumber} in {memberName}()";
		}

		/// <summary>
		/// Tracing is controlled by configuration, but the message strings are still built before
		/// this check.
		/// </summary>
		private void Trace(string logMessage)
		{
			if (_configurationService.UseDatabaseLogging)
			{
				// Written through MvvmCross's Mvx static logger.
				Mvx.TaggedTrace(MvxTraceTag, logMessage);
			}
		}
		#endregion
	}
}
