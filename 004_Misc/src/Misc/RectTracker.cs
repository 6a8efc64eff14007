using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc
{

   public partial class RectTrackerImpl
   {
   Rectangle m_TopLeft;
   Rectangle m_TopCenter;
   Rectangle m_TopRight;
   Rectangle m_CenterLeft;
   Rectangle m_CenterRight;
   Rectangle m_BottomLeft;
   Rectangle m_BottomCenter;
   Rectangle m_BottomRight;

   int m_nOffset;
   Point m_Point;
   int m_nCurMode;
   int m_nStickySize;
   
   public void DrawSelectionGhostRect (Rectangle rc, Bitmap bm)
      {
      Graphics gr = Graphics.FromImage(bm);
      
      ControlPaint.DrawFocusRectangle(gr, rc, Color.Black, Color.Transparent);
      gr.Dispose();
      }

   /// <summary>
   /// The start point is kept with the mode so later moves can be measured from where the drag
   /// began.
   /// </summary>
   public void SaveMode(int newMode, Point newPt)
      {
      m_nCurMode = newMode;
      m_Point = newPt;
      }
   
   /// <summary>
   /// Any mode other than None, including MoveOnly, counts as an active drag.
   /// </summary>
   public bool IsModeActive()
      {
      return (m_nCurMode!=(int)PointSide.None);
      }
   
   public void ResetMode()
      {
      m_nCurMode = (int)PointSide.None;
      }

   public void DrawSelectionTrackers(Rectangle rc, Graphics g)
      {
      Brush hBlackBrush = new SolidBrush(Color.Black);
      
      // Handle rectangles are rebuilt from rc on every call, so they always match the frame
      // currently drawn.
      InitTrackerRects (rc);

      g.FillRectangle (hBlackBrush, m_TopLeft);
      g.FillRectangle (hBlackBrush, m_TopCenter);
      g.FillRectangle (hBlackBrush, m_TopRight);
      g.FillRectangle (hBlackBrush, m_CenterLeft);
      g.FillRectangle (hBlackBrush, m_CenterRight);
      g.FillRectangle (hBlackBrush, m_BottomLeft);
      g.FillRectangle (hBlackBrush, m_BottomCenter);
      g.FillRectangle (hBlackBrush, m_BottomRight);
      }

   /// <summary>
   /// Values are stored as int in mode fields and ref results; None = 0 matches the 0 that callers
   /// pre-set to mean no hit.
   /// </summary>
   public enum PointSide
      {
         None = 0,
         TopCenter = 1,
         TopLeft = 2,
         TopRight = 3,
         CenterRight = 4,
         CenterLeft = 5,
         BottomCenter = 6,
         BottomLeft = 7,
         BottomRight = 8,
         MoveOnly = 9
      }
   
   public Cursor CursorCheck(Rectangle rc, Point pt, bool bMoveOnly,  ref int enResult)
      {
      // In move-only mode handle tests are skipped, so the whole frame acts as a move area.
      if (bMoveOnly==false)
         {
         InitTrackerRects (rc);
      
         // The handles are tested in this order and the first match wins where they overlap.
         if (m_TopCenter.Contains(pt))
            {
            enResult = (int)PointSide.TopCenter;
            return Cursors.SizeNS;
            }
         else if (m_TopLeft.Contains(pt))
            {
            enResult = (int)PointSide.TopLeft;
            return Cursors.SizeNWSE;
            }
         else if (m_TopRight.Contains(pt))
            {
            enResult = (int)PointSide.TopRight;
            return Cursors.SizeNESW;
            }
         else if (m_CenterLeft.Contains(pt))
            {
            enResult = (int)PointSide.CenterLeft;
            return Cursors.SizeWE;
            }
         else if (m_CenterRight.Contains(pt))
            {
            enResult = (int)PointSide.CenterRight;
            return Cursors.SizeWE;
            }
         else if (m_BottomLeft.Contains(pt))
            {
            enResult = (int)PointSide.BottomLeft;
            return Cursors.SizeNESW;
            }
         else if (m_BottomCenter.Contains(pt))
            {
            enResult = (int)PointSide.BottomCenter;
            return Cursors.SizeNS;
            }
         else if (m_BottomRight.Contains(pt))
            {
            enResult = (int)PointSide.BottomRight;
            return Cursors.SizeNWSE;
            }
      }
      
      // The frame test includes Right and Bottom, unlike Rectangle.Contains, so the outer edge
      // pixels also start a move.
      if ((pt.X>=rc.Left) && (pt.X<=rc.Right) 
            && (pt.Y>=rc.Top) && (pt.Y<=rc.Bottom))
         {
         enResult = (int)PointSide.MoveOnly;
         return Cursors.SizeAll;
         }
      // enResult is left as the caller passed it when nothing is hit.
      return Cursors.Default;
      }

   
   }
}
