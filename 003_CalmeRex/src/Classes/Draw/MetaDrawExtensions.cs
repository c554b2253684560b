/*
 * Walks every object under a container of a MetaDraw drawing, depth-first, and rewrites the
 * rotation of each text object: it converts degrees to radians or back, or snaps a few rotation
 * ranges to fixed angles. The walk uses the drawing's Current handle as its cursor. Each public
 * method saves Current first and sets it to each yielded handle, which is already where the
 * iterator left it. It then restores the saved handle at the end.
 */
using System;
using System.Collections.Generic;
using BTIS.MetaDraw;

namespace CalmeRex.Classes.Draw
{
    static class MetaDrawExtensions
    {
        #region RotationInRadiant


        public static void RotationInRadiant(this MetaDraw mdisegno)
        {
            ObjHandle ohCurrentOLD = mdisegno.Current;

            foreach (ObjHandle ohItemChild in mdisegno.AllChilds())
            {
                mdisegno.Current = ohItemChild;
                if (mdisegno.ObjType == ObjectTypes.vSMDTEXT)
                {
                    // Degrees to radians: a text at 90 becomes 90 × π / 180 ≈ 1.5708. Running this
                    // twice on the same objects would scale them again.
                    mdisegno.ObjRotation = (float)((mdisegno.ObjRotation * Math.PI) / 180);
                }
            }

            mdisegno.Current = ohCurrentOLD;
        }

        /// <summary>
        /// Same conversion, limited to the objects inside root and its nested sections.
        /// </summary>
        public static void RotationInRadiant(this MetaDraw mdisegno, ObjHandle root)
        {
            ObjHandle ohCurrentOLD = mdisegno.Current;

            foreach (ObjHandle ohItemChild in mdisegno.AllChilds(root))
            {
                mdisegno.Current = ohItemChild;
                if (mdisegno.ObjType == ObjectTypes.vSMDTEXT)
                {
                    mdisegno.ObjRotation = (float)((mdisegno.ObjRotation * Math.PI) / 180);
                }
            }

            mdisegno.Current = ohCurrentOLD;
        }

        #endregion

        #region RotationInDegree

        public static void RotationInDegree(this MetaDraw mdisegno)
        {
            ObjHandle ohCurrentOLD = mdisegno.Current;

            foreach (ObjHandle ohItemChild in mdisegno.AllChilds())
            {
                mdisegno.Current = ohItemChild;
                if (mdisegno.ObjType == ObjectTypes.vSMDTEXT)
                {
                    // Radians to degrees, the inverse of RotationInRadiant: 1.5708 becomes about
                    // 90.
                    mdisegno.ObjRotation = (float)((mdisegno.ObjRotation * 180) / Math.PI);
                }
            }

            mdisegno.Current = ohCurrentOLD;
        }

        public static void RotationInDegree(this MetaDraw mdisegno, ObjHandle root)
        {
            ObjHandle ohCurrentOLD = mdisegno.Current;

            foreach (ObjHandle ohItemChild in mdisegno.AllChilds(root))
            {
                mdisegno.Current = ohItemChild;
                if (mdisegno.ObjType == ObjectTypes.vSMDTEXT)
                {
                    mdisegno.ObjRotation = (float)((mdisegno.ObjRotation * 180) / Math.PI);
                }
            }

            mdisegno.Current = ohCurrentOLD;
        }

        #endregion

        public static void FixRotation(this MetaDraw mdisegno, ObjHandle root)
        {
            ObjHandle ohCurrentOLD = mdisegno.Current;

            foreach (ObjHandle ohItemChild in mdisegno.AllChilds(root))
            {
                mdisegno.Current = ohItemChild;
                if (mdisegno.ObjType == ObjectTypes.vSMDTEXT)
                {
                    // Only three narrow ranges are changed: 116.5 becomes 90, -116.5 becomes -90
                    // and -126.5 becomes 180. Any other rotation is left as it is.
                    if (mdisegno.ObjRotation >= 116 && mdisegno.ObjRotation <= 117 )
                    {
                        mdisegno.ObjRotation = 90;
                        
                    }
                    else if(mdisegno.ObjRotation >= -117 && mdisegno.ObjRotation <= -116)
                    {
                        mdisegno.ObjRotation = -90;
                    }
                    else if(mdisegno.ObjRotation >= -127 && mdisegno.ObjRotation <= -126)
                    {
                        mdisegno.ObjRotation = 180;
                    }
                    
                }
            }

            mdisegno.Current = ohCurrentOLD;
        }

        public static IEnumerable<ObjHandle> AllChilds(this MetaDraw mdisegno)
        {
            return AllChilds(mdisegno, ObjHandle.hComp);
        }

        private static IEnumerable<ObjHandle> AllChilds(this MetaDraw mdisegno, ObjHandle ohContainer)
        {
            // Yields nothing if the container is hNIL. Otherwise hFIRSTIN moves to its first inner
            // object and hNEXT steps along its siblings until hNIL.
            mdisegno.Current = ohContainer;

            if (mdisegno.Current != ObjHandle.hNIL)
            {
                mdisegno.ObjMove(ObjMove.hFIRSTIN);

                while (mdisegno.Current != ObjHandle.hNIL)
                {
                    // Each object is yielded before its contents, so a section comes ahead of the
                    // objects inside it.
                    yield return mdisegno.Current;

                    if (mdisegno.ObjType == ObjectTypes.vSMDSECTION)
                    {
                        // The nested walk moves Current into the section, so its handle is saved
                        // here and put back after it. Without that, hNEXT would step on from the
                        // section's last inner object instead of from the section.
                        ObjHandle old = mdisegno.Current;

                        foreach (ObjHandle item in mdisegno.AllChilds(mdisegno.Current))
                        {
                            yield return item;
                        }

                        mdisegno.Current = old;
                    }

                    mdisegno.ObjMove(ObjMove.hNEXT);
                }
            }
        }
    }
}
