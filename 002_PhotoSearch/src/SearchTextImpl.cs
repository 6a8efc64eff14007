/*
 * Runs a plain substring search on a photo's camera model and description. The caller sets the
 * search terms and options in the public fields before calling ProcessFile. A file matches if
 * either non-empty term occurs in its non-empty value, and both sides are lowercased when case is
 * ignored. m_bUseRegexp is not read here.
 */
using System;
using System.Windows.Forms;

using Misc;

namespace PhotoSearch
{
	public class SearchTextImpl
	{
		public string m_sCamera = "";
		public string m_sDescription = "";
		public bool m_bUseRegexp = false;
		public bool m_bUseCase = false;

		public RunResult ProcessFile( string fName )
		{
			ExifReader er = new ExifReader();
			er.ReadExifFromFile( fName );

			string strCamera    = "";
			string strDesc      = "";

			string searchCamera = m_sCamera;
			string searchDesc	= m_sDescription;

			ExifReader.ExifField fldCamera = er.GetField( ExifReader.ExifPropertyTagId.ExifModel );
			if( fldCamera.IsLoaded() )
			{
				strCamera = fldCamera.m_sData;
			}

			ExifReader.ExifField fldDescription = er.GetField( ExifReader.ExifPropertyTagId.ExifUserComment);

			// The fallback is the same as in the expression search: a missing or empty EXIF user
			// comment is replaced by the description from CDescriptIon.
			if( fldDescription.IsLoaded() && fldDescription.m_sData.Length != 0 )
			{
			    strDesc = fldDescription.m_sData;
			}
			else
			{
			    strDesc = CDescriptIon.GetFileDescription( fName );
			}

			if( m_bUseCase == false )
			{
				strDesc = strDesc.ToLower();
				strCamera = strCamera.ToLower();
				searchCamera = searchCamera.ToLower();
				searchDesc = searchDesc.ToLower();
			}

			// The camera is checked first, and an empty search term skips its check.
			if( searchCamera.Length > 0 && strCamera.Length > 0 && strCamera.IndexOf( searchCamera ) != -1 )
			{
				return RunResult.res_true;
			}
			
			if( searchDesc.Length > 0 && strDesc.Length > 0 && strDesc.IndexOf( searchDesc ) != -1 )
			{
				return RunResult.res_true;
			}

			return RunResult.res_false;
		}

	}
}
