/*
 * Filters photos with a boolean expression that the user writes. LoadExpression normalizes the
 * query once. ProcessFile then reads each file's EXIF fields, puts their values in place of
 * keywords such as camera, iso, fnmb and description, and evaluates the text with the JScript
 * engine. The query text and the case flag are the only state the two calls share, so
 * LoadExpression must run before ProcessFile. Errors during evaluation are returned as res_error
 * rather than thrown.
 */
using System;
using System.Text;
using System.Windows.Forms;

using Misc;

namespace PhotoSearch
{
	/// <summary>
	/// Per-file outcome: 1 means a match, 0 means no match and -1 means the expression could not be
	/// evaluated.
	/// </summary>
	public enum RunResult : int
	{
		res_true  =  1 ,
		res_false =  0 ,
		res_error = -1
	}

	public class SearchImpl
	{
        private class VarItem
        {
            public string sValueName;
            public int    nValueData;

            public VarItem( string vName, int vData )
            {
                sValueName = vName;
                nValueData = vData;
            }
        }

		private string m_sExpressionSrc;
		private bool   m_bUseCase;

		public SearchImpl()
		{
			m_sExpressionSrc = "";
			m_bUseCase = false;
		}

		/// <summary>
		/// In case-insensitive mode the whole expression is lowercased first, so the uppercase
		/// AND/OR replacements only have an effect when case is kept. Operator words are matched
		/// only with a space on each side, so "iso &gt; 100 and fnmb &lt; 4" becomes "iso &gt; 100
		/// &amp;&amp; fnmb &lt; 4". A lone "=" likewise becomes "==", which compares instead of
		/// assigning.
		/// </summary>
		public void LoadExpression( string Expr, bool bUseCase )
		{
			m_bUseCase = bUseCase;

			if( m_bUseCase )
			{
				m_sExpressionSrc = Expr;
			}
			else
			{
				m_sExpressionSrc = Expr.ToLower();
			}
		
			m_sExpressionSrc = m_sExpressionSrc.Replace( " and ", " && " );
			m_sExpressionSrc = m_sExpressionSrc.Replace( " AND ", " && " );

			m_sExpressionSrc = m_sExpressionSrc.Replace( " or ", " || " );
			m_sExpressionSrc = m_sExpressionSrc.Replace( " OR ", " || " );

			m_sExpressionSrc = m_sExpressionSrc.Replace( " = ", " == " );
		}

		private string RenameStrValues( string exp )
		{
			string res = exp;

			int pos = 0;
			while( pos < exp.Length )
			{
				int pb = exp.IndexOf( '\"', pos );
				
				if( pb == -1 )
				{
					break;
				}

				int pe = exp.IndexOf( '\"', pb+1 );

				if( pe == -1 )
				{
					break;
				}

				string str_expr = exp.Substring( pb+1, pe-pb-1 );

				int ival = str_expr.GetHashCode();
				res = res.Replace( "\"" + str_expr + "\"", ival.ToString() );

				pos = pe + 1;
			}

			return res;
		}

		private static string EscapeJsString( string value )
		{
			StringBuilder sb = new StringBuilder( value.Length * 6 );
			foreach( char c in value )
			{
				sb.Append( "\\u" ).Append( ((int)c).ToString( "x4" ) );
			}
			return sb.ToString();
		}

		public RunResult ProcessFile( string fName )
		{
			ExifReader er = new ExifReader();
			er.ReadExifFromFile( fName );

			string strCamera    = "";
			string strDesc      = "";

			int n_ISO    = 0;
			int n_year   = 0;
			int n_month  = 0;
			int n_day    = 0;

			// Stays -1 when the file has no original date-time, which sets it apart from a real
			// hour 0.
			int n_hour   = -1;
			int n_min    = 0;

			float fFnmb     = 0;
			float fFocal    = 0; 
			float fExposure = 0;
            

			ExifReader.ExifField fldCamera = er.GetField(ExifReader.ExifPropertyTagId.ExifModel);
			if( fldCamera.IsLoaded() )
			{
				strCamera = fldCamera.m_sData;
				if( m_bUseCase == false )
				{
					strCamera = strCamera.ToLower();
				}
			}
			
			ExifReader.ExifField fldISO = er.GetField(ExifReader.ExifPropertyTagId.ExifISOSpeed);
			if( fldISO.IsLoaded() )
			{
				// Integer division of the stored numerator by the denominator.
				n_ISO = fldISO.m_nData1 / fldISO.m_nData2;
			}

			ExifReader.ExifField fldFnmb = er.GetField(ExifReader.ExifPropertyTagId.ExifAperture);
			if( fldFnmb.IsLoaded() )
			{
				fFnmb = ((float)(fldFnmb.m_nData1)) / ((float)(fldFnmb.m_nData2));
			}

			fFocal = er.GetFocal();
		
			ExifReader.ExifField fldExposTime = er.GetField(ExifReader.ExifPropertyTagId.ExifExposureTime);
			if( fldExposTime.IsLoaded() )
			{
				fExposure = ((float)(fldExposTime.m_nData1)) / ((float)(fldExposTime.m_nData2));
			}

			ExifReader.ExifField fldDateTime = er.GetField(ExifReader.ExifPropertyTagId.ExifDTOrig);
			if( fldDateTime.IsLoaded() )
			{
				ExifReader.ExtractDateFromExifString( fldDateTime.m_sData, ref n_year, ref n_month, ref n_day, ref n_hour, ref n_min );
			}

			ExifReader.ExifField fldDescription = er.GetField(ExifReader.ExifPropertyTagId.ExifUserComment);
			if( fldDescription.IsLoaded() && fldDescription.m_sData.Length != 0 )
			{
				strDesc = fldDescription.m_sData;
			}
			else
			{
				// Used when the EXIF user comment is missing or empty.
				strDesc = CDescriptIon.GetFileDescription( fName );
			}

			if( m_bUseCase == false )
			{
				strDesc = strDesc.ToLower();
			}

			// Keywords are replaced as plain text, in this order, wherever they occur in the
			// expression.
			string run_me = m_sExpressionSrc.Replace( "camera",      "\"" + EscapeJsString( strCamera ) + "\"" );
			run_me = run_me.Replace( "iso"   , n_ISO.ToString() );
			// Float ToString follows the current culture, so a decimal comma is turned into a dot:
			// 2.8 formatted as "2,8" becomes "2.8".
			run_me = run_me.Replace( "fnmb"  , fFnmb.ToString().Replace( ',', '.' ) );
			run_me = run_me.Replace( "focal" , fFocal.ToString().Replace( ',', '.' ) );
			run_me = run_me.Replace( "exposure"  , fExposure.ToString().Replace( ',', '.' ) );
			run_me = run_me.Replace( "n_year"    , n_year.ToString() );
			run_me = run_me.Replace( "n_month"   , n_month.ToString() );
			run_me = run_me.Replace( "n_day"     , n_day.ToString() );
			run_me = run_me.Replace( "n_hour"    , n_hour.ToString() );
			run_me = run_me.Replace( "n_min"     , n_min.ToString() );
			run_me = run_me.Replace( "description"   , "\"" + EscapeJsString( strDesc ) + "\"" );

			// Wraps the substituted expression so its value is converted to an integer before
			// RunJSFunc checks it.
			string funcBody = "(int)(" + run_me + ")";
			
			RunResult res_run = RunResult.res_error;

			try
			{
				res_run = RunJSFunc( funcBody ); 
			}
			catch
			{
				// Any exception during evaluation, such as a syntax error in the user's
				// expression, gives res_error.
				return RunResult.res_error;
			}

			return res_run;
		}

		private RunResult RunJSFunc( string funcBody )
		{
			// A new engine is created for each call. Only a result of exactly 1 counts as a match;
			// any other integer gives res_false.
			int res = (int)Microsoft.JScript.Eval.JScriptEvaluate( funcBody, Microsoft.JScript.Vsa.VsaEngine.CreateEngine() );

			if( res != 1 )
			{
				return RunResult.res_false;
			}

			return RunResult.res_true;
		}
	}
}
