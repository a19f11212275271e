using System;
using System.Threading;
using System.IO;
using System.Diagnostics;

namespace MessengerPMSWS
{
	public class CMessengerPMSWSLogger
	{
		public static string m_strFullPath = String.Empty;
		/// <summary>
		/// Named system-wide mutex, so every process logging under this name shares one lock.
		/// </summary>
		public static Mutex mutexLog = new Mutex(false, "objMsgNetPMSWSMutexLog");

		public CMessengerPMSWSLogger()
		{
		}

		/// <summary>
		/// Stores the log path, then grants the ASP.NET account and NETWORK SERVICE full control of
		/// the mutex so web worker processes can open it. Any failure is traced and thrown again.
		/// </summary>
		public static bool SetLogFile(ref string strFile)
		{
			try
			{
				m_strFullPath = strFile;

				// Add ASP.NET user to mutex object
				System.Security.AccessControl.MutexSecurity	sa			= mutexLog.GetAccessControl();
				string										strASPUser	= Environment.MachineName + @"\ASPNET";
				System.Security.AccessControl.MutexAccessRule acl		= new System.Security.AccessControl.MutexAccessRule(strASPUser, 
																			System.Security.AccessControl.MutexRights.FullControl, 
																			System.Security.AccessControl.AccessControlType.Allow);
				
				sa.AddAccessRule(acl);
				// The rules are applied after each addition, so the first rule already holds if
				// the second account cannot be resolved.
				mutexLog.SetAccessControl(sa);

				acl			= new System.Security.AccessControl.MutexAccessRule("NETWORK SERVICE", 
																			System.Security.AccessControl.MutexRights.FullControl, 
																			System.Security.AccessControl.AccessControlType.Allow);
				
				sa.AddAccessRule(acl);
				mutexLog.SetAccessControl(sa);
			}
			catch(Exception e)
			{
				Trace.Write(e.Message);
				throw e;
			}
			return true;
		}

		/// <summary>
		/// Appends the text as one line to the log file, holding mutexLog while it writes.
		/// </summary>
		public static void WriteLog(String strInString)
		{
			try
			{
				mutexLog.WaitOne();
				File.AppendAllText(m_strFullPath, strInString + Environment.NewLine);
				mutexLog.ReleaseMutex();
			}
			catch(Exception e)
			{
				Trace.Write(e.Message);
				// Releasing here throws if the current thread does not own the mutex.
				mutexLog.ReleaseMutex();
				throw e;
			}
		}
		///
		/// Adds an ACL entry on the specified file for the specified account.
		///
		public static void AddFileSecurity(string fileName, string account,
			System.Security.AccessControl.FileSystemRights rights, System.Security.AccessControl.AccessControlType controlType)
		{

			// Get a FileSecurity object that represents the
			// current security settings.
			System.Security.AccessControl.FileSecurity fSecurity = File.GetAccessControl(fileName);

			// Add the FileSystemAccessRule to the security settings.
			fSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(account,
				rights, controlType));

			// Set the new access settings.
			File.SetAccessControl(fileName, fSecurity);
		}
	}
}
