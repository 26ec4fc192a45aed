/*
 * Provides shared static helpers: message boxes that also log, timestamped logging through
 * System.Diagnostics.Debug, the centre point of a control, and decoding of a 400-character hex
 * licence string. The DEBUG define keeps the Debug.WriteLine calls in this file compiled into any
 * build. Every logging path calls initDebug first, so the file listener is attached lazily on
 * first use. Both decoding methods apply the same checks and return either the decoded text or a
 * message starting with "ERROR:".
 */
#define DEBUG
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
namespace MMTestCreator{
	
	public class Diag{
		public static string INFO = "INFO";
		public static string WARNING = "WARNING";
		public static string ERROR = "ERROR";
		
		const uint WM_LBUTTONDOWN = 0x201;
		const uint WM_LBUTTONUP = 0x202;
		
		
		private const string HASHKONST = "1405195510041303195832498584490239054089458348938576890499459103984857500348438345668789099062354665566";
		private const int LIMIT = 200;
		private const int STARTDATA = 30;
		private const int SUMSTART = 130;
		private const int SUMEND = 136;
		public static void showErrorDialog(string message){
			MessageBox.Show(message);
		}
		public static void showErrorDialog(string message, System.Exception e){
			MessageBox.Show(message);
			initDebug();
			doDebug("Error:"+message+", "+ e.StackTrace);
		}
		public static void showErrorDialog(string message, string level){
			MessageBox.Show(message);
			initDebug();
			doDebug("Error:"+message, level);
		}
		public static bool FAILEDOPENLOGFILE = false;
		private static System.Diagnostics.TextWriterTraceListener logListener = null;
		public static string DebugFile = MMTestCreator.Properties.Settings.Default.DebugWriteToFile;
		/// <summary>
		/// Attaches a listener only once, and only when DebugFile is non-empty. File.CreateText
		/// replaces any earlier log content. If opening the file throws, FAILEDOPENLOGFILE stops
		/// every later call from retrying, and output still goes to any other Debug listeners.
		/// </summary>
		private static void initDebug(){
			try{
				if(logListener == null && !FAILEDOPENLOGFILE){
					if(DebugFile != null && !DebugFile.Equals("")){
						logListener = new System.Diagnostics.TextWriterTraceListener(System.IO.File.CreateText(DebugFile));
						System.Diagnostics.Debug.Listeners.Add(logListener);
					}
				}
				System.Diagnostics.Debug.AutoFlush = true;
			}catch(System.Exception exc){
				System.Console.WriteLine("Loggin failed:"+exc.Message+", "+exc.StackTrace);
				FAILEDOPENLOGFILE = true;
			}
		}
		public static void doDebug(string message, string level){
			initDebug();	
			
			System.Diagnostics.Debug.WriteLine(System.DateTime.Now.ToString("yy-MM-dd HH:mm:ss ")+message, level);
		}
		public static void doDebug(string message){
			initDebug();	
			System.Diagnostics.Debug.WriteLine(System.DateTime.Now.ToString("yy-MM-dd HH:mm:ss ")+message, INFO);
		}
		public static void doDebug(string message, System.Exception e){
			initDebug();	
			System.Diagnostics.Debug.WriteLine(System.DateTime.Now.ToString("yy-MM-dd HH:mm:ss ")+message+e.StackTrace+",", ERROR);
		}
		
		/// <summary>
		/// Uses Location, which is relative to the parent, and integer halving of the size, so a
		/// 101-wide control at X 10 gives 60.
		/// </summary>
		public static Point middleForm(Control c){
			int x = c.Location.X + c.Size.Width/2;
			int y = c.Location.Y + c.Size.Height/2;
			Point xy = new Point(x,y);
			return xy;
		}
		
		
		public static string deHashString(string s){
			try{
				System.Console.WriteLine(s);
				int[] iChr = new int[LIMIT];
				string retVal ="Licence file is corrupted";
				
				// Exactly 400 characters are needed, one hex pair for each of the 200 bytes. Any
				// other length returns an error that includes the raw input.
				if(s == null || s.Length != 400)
					return "ERROR:"+retVal+","+s;
				
				for(int i=0; i < 400; i+=2){
					string hexValue = s.Substring(i,2);
					iChr[i/2] = System.Int32.Parse(hexValue, System.Globalization.NumberStyles.AllowHexSpecifier);
				}
			
				// The sum is 10000 plus every byte outside indices 130 to 135. It must equal bytes
				// 130 to 134 read as decimal digits, so bytes 1,2,3,4,5 give 12345.
				int sum = 10000;
				for(int i=0; i < LIMIT; i++){
					if(i<SUMSTART || i> (SUMEND-1)) sum += iChr[i];
				}
				int sum2 = iChr[SUMSTART]*10000 + iChr[SUMSTART+1]*1000 + iChr[SUMSTART+2]*100 + iChr[SUMSTART+3]*10 + iChr[SUMSTART+4];
				
				if(sum != sum2){
					return "ERROR:"+retVal+","+sum+" != "+sum2;
				}
				
				// Byte 135 gives the payload length. Payload characters start at byte 30, and each
				// has the HASHKONST digit at the same position subtracted.
				int iLen = iChr[SUMSTART+5];
				string strRet="";
				for(int i=0; i < iLen; i++){
					int iChar = iChr[i + STARTDATA];
					iChar = iChar - System.Int32.Parse(HASHKONST[i].ToString());
					strRet = strRet + System.Convert.ToChar(iChar);
				}
				return strRet;
				
			}catch(System.Exception exp){
				doDebug("Licence file is corrupted", exp);
			}
			return "ERROR: Licence file is corrupted";
			
		    
		}
		/// <summary>
		/// Reads the whole file and then decodes it exactly as deHashString does. The reader is
		/// closed in finally on every return path.
		/// </summary>
		public static string deHash(string file){
		    string s="";

			System.IO.StreamReader sr = null;
			try{
                
				if(! System.IO.File.Exists(file)){
					return "ERROR: No Licence file "+file;
				}
				sr = System.IO.File.OpenText(file);
                
				s = sr.ReadToEnd();
				System.Console.WriteLine(s);
				int[] iChr = new int[LIMIT];
				string retVal ="Licence file is corrupted";
				
				if(s == null || s.Length != 400)
					return "ERROR:"+retVal+","+s;
				
				for(int i=0; i < 400; i+=2){
					string hexValue = s.Substring(i,2);
					iChr[i/2] = System.Int32.Parse(hexValue, System.Globalization.NumberStyles.AllowHexSpecifier);
				}
			
				int sum = 10000;
				for(int i=0; i < LIMIT; i++){
					if(i<SUMSTART || i> (SUMEND-1)) sum += iChr[i];
				}
				int sum2 = iChr[SUMSTART]*10000 
					+ iChr[SUMSTART+1]*1000 
					+ iChr[SUMSTART+2]*100 
					+ iChr[SUMSTART+3]*10 
					+ iChr[SUMSTART+4];
				
				if(sum != sum2){
					return "ERROR:"+retVal+","+sum+" != "+sum2;
				}
				int iLen = iChr[SUMSTART+5];
				string strRet="";
				for(int i=0; i < iLen; i++){
					int iChar = iChr[i + STARTDATA];
					iChar = iChar - System.Int32.Parse(HASHKONST[i].ToString());
					strRet = strRet + System.Convert.ToChar(iChar);
				}
				return strRet;
				
			}catch(System.Exception exp){
				doDebug("Licence file is corrupted", exp);
			}finally{
				if(sr!= null)
					sr.Close();
			}
			return "ERROR: Licence file is corrupted";
			
		    
		}
	}
}
