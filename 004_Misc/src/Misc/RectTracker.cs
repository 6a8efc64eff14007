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

   public RectTrackerImpl()
      {
      // Half the size of a handle, and how near an edge must come to the image's to stick to it.
      m_nOffset = 3;
      m_nStickySize = 8;
      m_nCurMode = (int)PointSide.None;
      }

   /// <summary>
   /// The eight handles: squares of twice m_nOffset centred on the corners and the middles of the
   /// sides of rc.
   /// </summary>
   void InitTrackerRects(Rectangle rc)
      {
      int nSize = 2*m_nOffset;
      int xC = rc.Left+rc.Width/2;
      int yC = rc.Top+rc.Height/2;
      m_TopLeft      = new Rectangle(rc.Left-m_nOffset,  rc.Top-m_nOffset,    nSize, nSize);
      m_TopCenter    = new Rectangle(xC-m_nOffset,       rc.Top-m_nOffset,    nSize, nSize);
      m_TopRight     = new Rectangle(rc.Right-m_nOffset, rc.Top-m_nOffset,    nSize, nSize);
      m_CenterLeft   = new Rectangle(rc.Left-m_nOffset,  yC-m_nOffset,        nSize, nSize);
      m_CenterRight  = new Rectangle(rc.Right-m_nOffset, yC-m_nOffset,        nSize, nSize);
      m_BottomLeft   = new Rectangle(rc.Left-m_nOffset,  rc.Bottom-m_nOffset, nSize, nSize);
      m_BottomCenter = new Rectangle(xC-m_nOffset,       rc.Bottom-m_nOffset, nSize, nSize);
      m_BottomRight  = new Rectangle(rc.Right-m_nOffset, rc.Bottom-m_nOffset, nSize, nSize);
      }

   /// <summary>
   /// Moves or resizes rcFrame by the distance from the saved point, as the saved mode says, and
   /// saves the new point. The frame stays inside rcClient; unless Shift is held, its edges stick
   /// to the image's edges within m_nStickySize.
   /// </summary>
   public void ChangeSize(Point pt, ref Rectangle rcFrame, Rectangle rcClient, Rectangle rcImage)
      {
      int dx = pt.X-m_Point.X;
      int dy = pt.Y-m_Point.Y;
      int nLeft = rcFrame.Left, nTop = rcFrame.Top, nRight = rcFrame.Right, nBottom = rcFrame.Bottom;
      PointSide side = (PointSide)m_nCurMode;

      if (side==PointSide.MoveOnly)
         {
         nLeft += dx; nRight += dx;
         nTop += dy; nBottom += dy;
         }
      if (side==PointSide.TopLeft || side==PointSide.CenterLeft || side==PointSide.BottomLeft)
         nLeft += dx;
      if (side==PointSide.TopRight || side==PointSide.CenterRight || side==PointSide.BottomRight)
         nRight += dx;
      if (side==PointSide.TopLeft || side==PointSide.TopCenter || side==PointSide.TopRight)
         nTop += dy;
      if (side==PointSide.BottomLeft || side==PointSide.BottomCenter || side==PointSide.BottomRight)
         nBottom += dy;

      if ((Control.ModifierKeys & Keys.Shift)==0)
         {
         // An edge near the image's edge is put on it; a moved frame keeps its size.
         int nStickX = Stick(nLeft, rcImage.Left)+Stick(nLeft, rcImage.Right);
         int nStickXR = Stick(nRight, rcImage.Right)+Stick(nRight, rcImage.Left);
         int nStickY = Stick(nTop, rcImage.Top)+Stick(nTop, rcImage.Bottom);
         int nStickYB = Stick(nBottom, rcImage.Bottom)+Stick(nBottom, rcImage.Top);
         if (side==PointSide.MoveOnly)
            {
            int sx = nStickX!=0 ? nStickX : nStickXR;
            int sy = nStickY!=0 ? nStickY : nStickYB;
            nLeft += sx; nRight += sx;
            nTop += sy; nBottom += sy;
            }
         else
            {
            if (nLeft!=rcFrame.Left) nLeft += nStickX;
            if (nRight!=rcFrame.Right) nRight += nStickXR;
            if (nTop!=rcFrame.Top) nTop += nStickY;
            if (nBottom!=rcFrame.Bottom) nBottom += nStickYB;
            }
         }

      // A frame is never turned inside out nor smaller than a handle.
      int nMin = 2*m_nOffset;
      if (nRight-nLeft<nMin || nBottom-nTop<nMin)
         return;

      Rectangle rcNew = Rectangle.FromLTRB(nLeft, nTop, nRight, nBottom);
      if (side==PointSide.MoveOnly)
         {
         // A moved frame is pushed back inside the client.
         rcNew.X = Math.Max(rcClient.Left, Math.Min(rcNew.X, rcClient.Right-rcNew.Width));
         rcNew.Y = Math.Max(rcClient.Top, Math.Min(rcNew.Y, rcClient.Bottom-rcNew.Height));
         }
      else
         rcNew.Intersect(rcClient);

      rcFrame = rcNew;
      m_Point = pt;
      }

   /// <summary>
   /// The shift that puts nPos on nEdge when it is within the sticky size of it, else 0.
   /// </summary>
   int Stick(int nPos, int nEdge)
      {
      return Math.Abs(nPos-nEdge)<=m_nStickySize ? nEdge-nPos : 0;
      }

   /// <summary>
   /// Gives rcFrame the aspect ratio of the output size szOrig, keeping the side that the saved
   /// mode drags, and keeps it inside rcClient.
   /// </summary>
   public void FixRectSize(ref Rectangle rcFrame, Rectangle rcClient, SizeF szOrig)
      {
      if (szOrig.Width<=0 || szOrig.Height<=0 || rcFrame.Width<=0 || rcFrame.Height<=0)
         return;
      float fRatio = szOrig.Width/szOrig.Height;
      PointSide side = (PointSide)m_nCurMode;
      int nWidth = rcFrame.Width, nHeight = rcFrame.Height;

      // Dragging the top or bottom middle sets the height; any other handle sets the width.
      if (side==PointSide.TopCenter || side==PointSide.BottomCenter)
         nWidth = (int)Math.Round(nHeight*fRatio);
      else
         nHeight = (int)Math.Round(nWidth/fRatio);

      // Too large for the client: shrunk to fit, the ratio kept.
      if (nWidth>rcClient.Width)
         {
         nWidth = rcClient.Width;
         nHeight = (int)Math.Round(nWidth/fRatio);
         }
      if (nHeight>rcClient.Height)
         {
         nHeight = rcClient.Height;
         nWidth = (int)Math.Round(nHeight*fRatio);
         }

      // The side opposite the dragged handle stays where it is.
      int x = rcFrame.Left, y = rcFrame.Top;
      if (side==PointSide.TopLeft || side==PointSide.CenterLeft || side==PointSide.BottomLeft)
         x = rcFrame.Right-nWidth;
      if (side==PointSide.TopLeft || side==PointSide.TopCenter || side==PointSide.TopRight)
         y = rcFrame.Bottom-nHeight;
      x = Math.Max(rcClient.Left, Math.Min(x, rcClient.Right-nWidth));
      y = Math.Max(rcClient.Top, Math.Min(y, rcClient.Bottom-nHeight));
      rcFrame = new Rectangle(x, y, nWidth, nHeight);
      }
   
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
      hBlackBrush.Dispose();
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
