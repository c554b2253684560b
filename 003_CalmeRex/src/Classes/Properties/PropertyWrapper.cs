/*
 * Exposes the objects selected in a MetaDraw drawing control as a set of readable and writable
 * properties. Assigning CurrentObject stores the control, remembers the object under its cursor in
 * handle, and calls SwitchObjectType. SwitchObjectType walks the ungrouped objects and fills
 * propertyAvailable, which IsPropertyAvailable then reports from. Getters read the first object
 * reached by ObjMove(OM_First). Styling and geometry setters step through every ungrouped object
 * and apply the same value to each, while tag setters write only to handle. Designation text lives
 * in a separate tag-text object whose ID is "DES_" plus its owner's ID; the Designazione setter
 * creates and restyles it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using BTIS.MetaDraw;
using CalmeRex.Classes.Utils;

namespace CalmeRex.Classes.Properties
{
    /// <summary>
    /// Keeps no selection list of its own: reads and writes go through the wrapped control's
    /// cursor, so most getters and setters move md.Current as a side effect. BoxDesignazione's
    /// getter is the only accessor that restores the cursor afterwards, so callers should not
    /// expect the current object to survive a property access.
    /// </summary>
    public class PropertyWrapper
    {
        #region Properties

        #region Privati

        /// <summary>
        /// The drawing control being edited; all object access goes through its Current cursor and
        /// ObjMove navigation. It is null until CurrentObject is assigned, and getters do not check
        /// it.
        /// </summary>
        private MetaDraw md;
        /// <summary>
        /// Maps a property key to whether that property applies to the current selection. It is
        /// seeded in the constructor, recomputed by SwitchObjectType and read through
        /// IsPropertyAvailable.
        /// </summary>
        private Hashtable propertyAvailable;
        /// <summary>
        /// Object that was current when CurrentObject was assigned. Tag setters make it current
        /// before writing and skip the write entirely when it is zero.
        /// </summary>
        private ObjHandle handle;

        #endregion

        #region Bravanix

        #region Comuni a tutti gli oggetti

        // Nome (al netto della descrizione)
        public string Nome
        {
            // Reads the NomeGrafico tag of the first object in navigation order; a missing tag
            // yields an empty string rather than null.
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                object tag = md.get_ObjTags("NomeGrafico");
                if (tag != null) return tag.ToString();
                return "";
            }

            // Writes only to handle, not to every selected object, which matches SwitchObjectType
            // enabling NomeGrafico only when exactly one object is selected.
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("NomeGrafico", value);
            }

        }

        // Descrizione
        public string Descrizione
        {
            // Read-only; uses the same first-object tag lookup as Nome, returning an empty string
            // for a missing tag.
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                object tag = md.get_ObjTags("Descrizione");
                if (tag != null) return tag.ToString();
                return "";
            }
        }

        // Nome Simbolo 
        public string NomeSimbolo
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // After the move to the first object, a Current of 0 or OH_Last is treated as no
                // object, and an empty string is returned without reading any tag.
                if (md.Current == 0 || md.Current == ObjHandle.OH_Last)
                    return "";
                object tag = md.get_ObjTags("NomeSimbolo");
                if (tag != null) return tag.ToString();
                return "";
            }
        }

        #endregion

        #region Linea

        public Color ColoreLinea
        {
            // Reports the line colour of the first object only, even when several objects are
            // selected.
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                return md.LineColor;
            }
            set
            {
                if (md == null) return;
                // Counts the ungrouped objects and steps the cursor through exactly that many,
                // first and then next, setting the colour on each. The other styling and geometry
                // setters below reuse this same walk.
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    md.LineColor = value;
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }
        public double SpessoreLinea
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                return md.LineWidth;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // LineWidth is single precision, so the double is narrowed; 0.1, for example,
                    // is stored as the nearest float, about 0.100000001.
                    md.LineWidth = (float)value;
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        public PELineStyle StileLinea
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);// MetaDraw <= 5.0

                // The stored style carries the Custom and Connector bits alongside the visible
                // pattern. Each bit is tested and then toggled off with XOR, so the caller sees
                // only the pattern: a stored pattern P combined with Custom and Connector comes
                // back as P.
                PELineStyle ls = (PELineStyle)md.LineStyle;
                if ((md.LineStyle & LineStyle.LineStyle_Custom) > 0)
                    ls = ls ^ (PELineStyle)LineStyle.LineStyle_Custom;

                if ((md.LineStyle & LineStyle.LineStyle_Connector) > 0)
                    ls = ls ^ (PELineStyle)LineStyle.LineStyle_Connector;
                return ls;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);// MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // Always adds both Custom and Connector back, so after any set the getter's
                    // stripping yields exactly the value that was assigned.
                    md.LineStyle = (LineStyle)value | LineStyle.LineStyle_Custom | LineStyle.LineStyle_Connector;
                    md.ObjMove(ObjMove.OM_Next);// MetaDraw <= 5.0
                }
            }
        }

        #region Linee (Bips)

        // Capacità della linea
        // Start
        public PECapStyle StileLineaStart
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // The cast keeps the underlying number unchanged; no translation between the
                // control's LinkStyle and PECapStyle happens here.
                return (PECapStyle)md.get_LinkStyle(LinkIndex.LI_Start);
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // SetTerminators both applies the style and resizes the terminator, acting on
                    // whichever object the loop has made current.
                    SetTerminators(LinkIndex.LI_Start, (LinkStyle)value);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        public bool StileLineaStartInverted
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // True when the OVERREX_ARROW_V_LEVEL4 bit is set on the start link.
                // Convert.ToBoolean gives false only when the masked flags equal zero.
                return Convert.ToBoolean(md.get_LinkFlags(LinkIndex.LI_Start) & LinkFlags.OVERREX_ARROW_V_LEVEL4);
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                // Acts only on handle and replaces the whole start flag set. True leaves just
                // OVERREX_ARROW_V_LEVEL4, false writes LinkFlags_None, so any other flag on that
                // end is cleared either way.
                if (value == true)
                {
                    md.set_LinkFlags(LinkIndex.LI_Start, LinkFlags.OVERREX_ARROW_V_LEVEL4);
                }
                else
                {
                    md.set_LinkFlags(LinkIndex.LI_Start, LinkFlags.LinkFlags_None);
                }
            }
        }

        // End
        public PECapStyle StileLineaEnd
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Same numeric cast as the start terminator, read from the LI_End link of the
                // first object.
                return (PECapStyle)md.get_LinkStyle(LinkIndex.LI_End);
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // Applies the end style and its size to the object the loop is currently on.
                    SetTerminators(LinkIndex.LI_End, (LinkStyle)value);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        /// <summary>
        /// Sets the terminator style at one link index of the current object and then sizes it from
        /// the picture width. The size is PicWidth divided by ObjResolution and then by 1000; for
        /// example, 50000 / 10 / 1000 = 5. Results below 0.001, such as a zero width, fall back to
        /// 10. The sizing is delegated to ProgramHub.SetTerminatorSize for md.Current, so the
        /// caller must position the cursor first.
        /// </summary>
        private void SetTerminators(LinkIndex liTermIndex, LinkStyle lsTermStyle)
        {
            float dPicSize = 1;
            md.set_LinkStyle(liTermIndex, lsTermStyle);
            dPicSize = md.PicWidth / md.ObjResolution / 1000;
            if (dPicSize < 0.001f) dPicSize = 10;
            ProgramHub.SetTerminatorSize(md, md.Current, dPicSize);
        }
        /// <summary>
        /// Mirror of StileLineaStartInverted for LI_End, with the same replace-all behaviour on the
        /// end link flags.
        /// </summary>
        public bool StileLineaEndInverted
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                return Convert.ToBoolean(md.get_LinkFlags(LinkIndex.LI_End) & LinkFlags.OVERREX_ARROW_V_LEVEL4);
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                if (value == true)
                {
                    md.set_LinkFlags(LinkIndex.LI_End, LinkFlags.OVERREX_ARROW_V_LEVEL4);
                }
                else
                {
                    md.set_LinkFlags(LinkIndex.LI_End, LinkFlags.LinkFlags_None);
                }
            }
        }

        /// <summary>
        /// Uses LinkIndex.LI_Third as the centre terminator. Among the object types
        /// SwitchObjectType lists, only OTBezier keeps it available.
        /// </summary>
        public PECapStyle StileLineaCenter
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                return (PECapStyle)md.get_LinkStyle(LinkIndex.LI_Third);
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0
                for (int i = 0; i < count; i++)
                {
                    SetTerminators(LinkIndex.LI_Third, (LinkStyle)value);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        #endregion
        #endregion

        #region Riempimento

        public Color ColoreRiempimento
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Fill colour of the first object only.
                return md.FillColor;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    md.FillColor = value;
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }
        public PEFillStyle StileRiempimento
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Casts between PEFillStyle and the control's FillStyle by number in both
                // directions, with no mapping between names.
                return (PEFillStyle)md.FillStyle;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    md.FillStyle = (FillStyle)value;
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        #endregion

        #region Punti / Dimensione

        public Point[] Posizione
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Returns a one-element array holding the top-left corner of the first object's
                // world bounds, the same Point[] shape that Punti uses for a whole vertex list.
                return new Point[] { md.ObjGetBounds(CoordType.CT_World).Location };
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0
                for (int i = 0; i < count; i++)
                {
                    // Moves each object so its world top-left equals value[0] while keeping its
                    // own size; with several objects they all end up sharing one corner. For
                    // example, bounds (5,5,20,10) with value[0] = (100,40) become (100,40,20,10).
                    // value must hold at least one element.
                    Rectangle bounds = md.ObjGetBounds(CoordType.CT_World);
                    Rectangle newBounds = new Rectangle(value[0], bounds.Size);
                    md.ObjSetBounds(newBounds, CoordType.CT_World);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        public Point[] Dimensione
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Width and height are packed into a Point, X for width and Y for height, so a 20
                // by 10 object reads as {(20,10)}.
                Rectangle bounds = md.ObjGetBounds(CoordType.CT_World);
                return new Point[] { new Point(bounds.Width, bounds.Height) };
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0
                for (int i = 0; i < count; i++)
                {
                    Rectangle bounds = md.ObjGetBounds(CoordType.CT_World);
                    // Keeps each object's top-left corner and replaces its size with value[0]; a
                    // request of (30,15) turns bounds (5,5,20,10) into (5,5,30,15).
                    Rectangle newBounds = new Rectangle(bounds.Location, new Size(value[0].X, value[0].Y));
                    md.ObjSetBounds(newBounds, CoordType.CT_World);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        public Point[] Punti
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // The first call, asking for zero points from index 0, is treated as the point
                // count. The second call uses that count to fetch the whole vertex list, which is
                // cast straight to Point[].
                int size = (int)md.ObjGetParams(0, 0, CoordType.CT_World);
                return (Point[])md.ObjGetParams(0, size, CoordType.CT_World);
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // Writes the same vertex array to each selected object. SwitchObjectType
                    // enables Punti only for a single selection, where this touches one object.
                    md.ObjSetParams(0, value.Length, value, SetParamsFlags.SPF_Nothing);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }

        #endregion

        #region Font

        public Font Font
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Rebuilds a System.Drawing.Font from the first object's name and size and its
                // separate bold, italic, strikeout and underline switches, OR-ing each switch that
                // is on into the style.
                System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                if (md.FontBold) style |= FontStyle.Bold;
                if (md.FontItalic) style |= FontStyle.Italic;
                if (md.FontStrikethru) style |= FontStyle.Strikeout;
                if (md.FontUnderline) style |= FontStyle.Underline;
                return new System.Drawing.Font(md.FontName, md.FontSize, style);
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    // Font changes go through the current drawing's SetFont for each object
                    // handle, not through the control's separate font switches.
                    ProgramHub.DisegnoCorrente.SetFont(md.Current, value);
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }
        public Color ColoreFont
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                // Text colour of the first object only.
                return md.TextColor;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);        // MetaDraw <= 5.0

                for (int i = 0; i < count; i++)
                {
                    md.TextColor = value;
                    md.ObjMove(ObjMove.OM_Next);     // MetaDraw <= 5.0
                }
            }
        }
        public Font FontDesignazione
        {
            get
            {
                // Starts from the preference font, which is also what is returned when no
                // designation object is found or any step throws.
                Font font = Preferenze.FontDesignazioni;
                System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                try
                {
                    md.ObjMove(ObjMove.OM_First);
                    // A missing ID tag makes ToString throw here, and the catch below turns that
                    // into the preference font.
                    string tag = md.get_ObjTags("ID").ToString();
                    string strTag = "DES_" + tag;
                    // Designation objects carry the ID "DES_" plus their owner's ID, as written by
                    // the Designazione setter. A result above zero means at least one exists, and
                    // the font is then read from whichever object is current after the search.
                    if (md.FindObjectTags("ID", strTag, FindTagsFlags.FTF_String) > 0)
                    {
                        if (md.Text != null)
                        {
                            font = ((Control)md).Font;

                            if (md.FontBold) style |= FontStyle.Bold;
                            if (md.FontItalic) style |= FontStyle.Italic;
                            if (md.FontStrikethru) style |= FontStyle.Strikeout;
                            if (md.FontUnderline) style |= FontStyle.Underline;
                            font = new System.Drawing.Font(md.FontName, md.FontSize, style);
                        }
                    }
                }
                catch
                {
                    font = Preferenze.FontDesignazioni;
                }
                return font;
            }
            set
            {
                if (md == null) return;
                int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
                md.ObjMove(ObjMove.OM_First);
                // Exceptions anywhere in this update are swallowed, so a failure leaves any
                // earlier steps applied and reports nothing.
                try
                {
                    ObjHandle origHandle = md.Current;
                    // Only the first object is handled: its designation handle is looked up, and
                    // nothing is done when the lookup gives OH_Nothing.
                    ObjHandle fontDesignazione = ProgramHub.DisegnoCorrente.ohGetHandleDesignazione(md.Current);
                    if (fontDesignazione != ObjHandle.OH_Nothing)
                    {
                        // BoxDesignazione is evaluated as an argument before the call, and its
                        // getter restores md.Current, so reading it does not move the cursor away
                        // from the owner.
                        ProgramHub.DisegnoCorrente.SetFontDes(fontDesignazione, value, BoxDesignazione);
                        // The owner is made current again so the FontDesignazione tag lands on it
                        // and not on the designation. The font is stored as a string via FontUtil.
                        md.Current = origHandle;
                        md.set_ObjTags("FontDesignazione", FontUtil.sConvertFontToString(value));
                    }
                }
                catch { }
            }
        }

        #endregion

        #region Angolo

        /// <summary>
        /// Angle in degrees of the direction from the first vertex to the second vertex of the
        /// first object, with Y growing downward, in the range above -180 up to 180. From (0,0) to
        /// (10,0) gives 0, to (0,-10) gives 90, and to (0,10) gives -90. From (10,0) back to (0,0)
        /// gives 180. At least two vertices are needed, or indexing vertexes[1] throws.
        /// </summary>
        public double Angolo
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                Point[] vertexes = this.Punti;
                double width = vertexes[0].X - vertexes[1].X;
                double height = vertexes[0].Y - vertexes[1].Y;
                // Atan covers only -90 to 90 degrees, so the two corrections below move the result
                // into the right half when width is zero or positive. A zero width gives an
                // infinite ratio and so ±90 before correction, and two equal points give NaN.
                double ang = -((Math.Atan(height / width) / Math.PI) * 180);
                // Example: width 10 and height 10, with the second point up and to the left, give
                // -45, which shifts to 135.
                if (width >= 0 && height >= 0) ang = 180 + ang;
                // Example: width 10 and height -10 give 45, which shifts to -135.
                if (width >= 0 && height < 0) ang = -180 + ang;

                return ang;
            }
        }

        #endregion

        /* Campi Prescelti */

        public string CodiceComponente
        {
            // Same pattern as the other tag properties: the getter reads the first object and
            // returns an empty string for a missing tag, and the setter writes only to handle.
            get
            {
                md.ObjMove(ObjMove.OM_First);
                object tag = md.get_ObjTags("CodiceComponente");
                if (tag != null) return tag.ToString();
                return "";
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("CodiceComponente", value);
            }
        }

        public string TipoComponente
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                object tag = md.get_ObjTags("TipoComponente");
                if (tag != null) return tag.ToString();
                return "";
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("TipoComponente", value);
            }
        }

        public string Designazione
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                object tag = md.get_ObjTags("Designazione");
                if (tag != null) return tag.ToString();
                return "";
            }
            // Besides storing the text, this builds or updates the designation label for symbols
            // and links. The label is a separate text object that is positioned next to its owner
            // and given the box, font and visibility settings. The work runs between the current
            // drawing's AbilitaUndoGrouping and DisabilitaUndoGrouping calls.
            set
            {
                if (md == null) return;
                if (handle == 0) return;

                ProgramHub.DisegnoCorrente.AbilitaUndoGrouping();
                md.ObjMove(ObjMove.OM_Previous);
                // The tag is written on handle regardless of where the cursor stood before.
                md.Current = handle;
                md.set_ObjTags("Designazione", value);

                object id_object = md.get_ObjTags("ID");
                // Only objects whose ID starts with SYM_ or LINK_ get a label; for any other
                // object, only the tag above is written.
                if (id_object != null && (id_object.ToString().StartsWith("SYM_") || id_object.ToString().StartsWith("LINK_")))
                {
                    object tag_layer = md.get_ObjTags("Layer");
                    // These three getters leave the cursor on the first object, so the default
                    // tags and the bounds below apply to that object.
                    bool vis_desig = this.MostraDesignazione;
                    bool box_desig = this.BoxDesignazione;
                    MDPosizioneDesignazione posizione = PosizioneDesignazione;
                    // The BoxDes, FontDesignazione and PosizioneDesignazione defaults are written
                    // only when the tag is missing, so existing choices are not overwritten here.
                    if (md.get_ObjTags("BoxDes") == null)
                        md.set_ObjTags("BoxDes", box_desig);

                    if (md.get_ObjTags("FontDesignazione") == null)
                        md.set_ObjTags("FontDesignazione", FontUtil.sConvertFontToString(Preferenze.FontDesignazioni));

                    if (md.get_ObjTags("PosizioneDesignazione") == null)
                        md.set_ObjTags("PosizioneDesignazione", posizione);
                    // The owner's world bounds are captured before the cursor switches to the
                    // label, because SetPosizioneDesignazione places the label relative to them.
                    Rectangle rectSimbolo = md.ObjGetBounds(CoordType.CT_World);
                    // Redraw is off while the label is created and edited. The view offsets
                    // PicXOfs and PicYOfs are saved here and written back after the text changes,
                    // so the view ends at the offsets it started from.
                    md.Redraw = false;
                    PointF ofs = new PointF(md.PicXOfs, md.PicYOfs);
                    md.Current = ProgramHub.DisegnoCorrente.ohGetHandleDesignazione(md.Current);
                    // When no label exists (the lookup gives OH_Nothing or OH_Last), a new
                    // tag-text object is added. The code then treats md.Current as that new
                    // object, gives it the preference font and box setting, and copies the owner's
                    // Layer tag onto it.
                    if (md.Current == ObjHandle.OH_Nothing || md.Current == ObjHandle.OH_Last)
                    {
                        md.AddObject(ObjectTypes.OTTagText);
                        ProgramHub.DisegnoCorrente.SetFontDes(md.Current, Preferenze.FontDesignazioni, box_desig);
                        md.set_ObjTags("Layer", tag_layer);
                    }
                    md.Text = value;

                    // The label's ID is "DES_" plus the owner's ID, so SYM_12 gives DES_SYM_12.
                    // The FontDesignazione getter searches for exactly this value.
                    md.set_ObjTags("ID", "DES_" + id_object.ToString());

                    md.PicXOfs = ofs.X;
                    md.PicYOfs = ofs.Y;
                    // The label's handle is kept and made current again after the positioning and
                    // styling helpers run, so Redraw and ObjVisible act on the label.
                    ObjHandle handleDesignazione = md.Current;
                    ProgramHub.DisegnoCorrente.SetPosizioneDesignazione(posizione, rectSimbolo, handleDesignazione);
                    SetStileDesignazione(box_desig, handleDesignazione);
                    md.Current = handleDesignazione;
                    md.Redraw = true;
                    // Visibility comes from the MostraDes value read earlier and is applied to the
                    // label only, not to its owner.
                    md.ObjVisible = vis_desig;

                    ProgramHub.DisegnoCorrente.DisabilitaUndoGrouping();
                }
            }
        }
        /// <summary>
        /// Resets the label to plain text with a black outline. The outline width is 0.1 times
        /// Preferenze.M times the drawing's Scala; with M = 10 and Scala = 2, that gives 2. The big
        /// boxed style is chosen only when boxing is requested and the label's text is non-empty,
        /// so an empty label is never boxed. Refresh repaints the control at the end.
        /// </summary>
        private void SetStileDesignazione(bool bBoxed, ObjHandle ohHandle)
        {
            md.Current = ohHandle;
            md.TextStyle = TextStyle.TS_None;
            md.LineColor = Color.Black;
            md.LineWidth = Convert.ToSingle(0.1 * Preferenze.M * ProgramHub.DisegnoCorrente.Scala);
            if (bBoxed == true && md.Text != null && !md.Text.Equals(""))
                md.TextStyle = TextStyle.TS_BoxedBig;
            else
                md.TextStyle = TextStyle.TS_None;
            md.Refresh();
        }

        // Note
        public string Note
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                object tag = md.get_ObjTags("Note");
                if (tag != null) return tag.ToString();
                return "";
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("Note", value);
            }
        }

        public bool MostraDesignazione
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);

                // A missing MostraDes tag counts as visible.
                object tag = md.get_ObjTags("MostraDes");
                if (tag == null) return true;
                return Convert.ToBoolean(tag);
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("MostraDes", value);

                // Re-assigning Designazione with its current text reruns the label update, which
                // applies the new visibility to the label. Without a Designazione tag, only the
                // MostraDes tag changes.
                object tag = md.get_ObjTags("Designazione");
                if (tag != null)
                    Designazione = tag.ToString();
            }
        }

        public bool MostraInDistinta
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                // Reads the MostraDistinta tag of the first object; a missing tag counts as true.
                object tag = md.get_ObjTags("MostraDistinta");
                if (tag == null) return true;
                return Convert.ToBoolean(tag);
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("MostraDistinta", value);
                // After storing the tag, the same value is passed to the current drawing's
                // ImpostaVisibilitaInDistinta for handle.
                ProgramHub.DisegnoCorrente.ImpostaVisibilitaInDistinta(md.Current, value);
            }
        }

        public bool MostraTesti
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                // A missing MostraTesti tag counts as true.
                object tag = md.get_ObjTags("MostraTesti");
                if (tag == null) return true;
                return Convert.ToBoolean(tag);
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                if (md.Current != ObjHandle.OH_Nothing)
                {
                    // Stores the flag on the object, then hands the same flag to the drawing's
                    // VisualizzaTesti for that handle.
                    md.set_ObjTags("MostraTesti", value);
                    ProgramHub.DisegnoCorrente.VisualizzaTesti(md.Current, value); ;
                }
            }
        }

        public int TipoHotSpot
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);

                object tag = md.get_ObjTags("NumeroConnessioniMax");
                // This is a direct unboxing cast, so the tag must hold a boxed int; a missing tag
                // reads as 0.
                if (tag != null) return (int)tag;
                return 0;
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                // Convert.ToInt32 turns a missing NumeroConnessioniUtilizzate tag into 0, so an
                // object with no recorded connections accepts any maximum of 0 or more.
                int pinConnessi = Convert.ToInt32(md.get_ObjTags("NumeroConnessioniUtilizzate"));
                // Lowering the maximum below the connections already in use is refused with a
                // warning, and nothing changes; with 3 in use, a value of 2 is rejected.
                if (pinConnessi > value)
                {
                    ProgramHub.Alert("MessageBox.downgradeHotSpot:errore", MDMessagebox.MDM_Warning);
                    return;
                }
                // With 3 in use, a value of 3 marks the hot spot as full and gives it
                // ColoreHotCompleto, while a value of 5 gives it the ordinary ColoreHotSpot.
                if (pinConnessi == value)
                {
                    md.FillColor = ProgramHub.ColoreHotCompleto;
                }
                else
                {
                    md.FillColor = ProgramHub.ColoreHotSpot;
                }

                // The new maximum is stored only once the check above has passed and the fill
                // colour is set.
                md.set_ObjTags("NumeroConnessioniMax", value);
            }
        }

        public int LayerId
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                // Unboxes the Layer tag directly, so the tag must hold a boxed int; a missing tag
                // makes the unboxing throw.
                return (int)md.get_ObjTags("Layer");
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("Layer", value);
            }
        }

        public MDPosizioneDesignazione PosizioneDesignazione
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                // The tag is read back as text and parsed by name with Enum.Parse. A missing tag
                // gives MDPD_TopLeft, and text that does not parse throws.
                if (md.get_ObjTags("PosizioneDes") != null)
                    return (MDPosizioneDesignazione)Enum.Parse(typeof(MDPosizioneDesignazione),
                        md.get_ObjTags("PosizioneDes").ToString());
                else return MDPosizioneDesignazione.MDPD_TopLeft;
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("PosizioneDes", value);
                // Re-assigning Designazione with its own value reruns the label update, so the
                // label moves to the new position.
                Designazione = Designazione == null ? "" : Designazione;
            }
        }

        public bool BoxDesignazione
        {
            get
            {
                // This is the only getter that saves and restores md.Current, so the
                // FontDesignazione setter keeps its cursor while reading it.
                ObjHandle origHandle = md.Current;

                md.ObjMove(ObjMove.OM_First);
                bool res;
                if (md.get_ObjTags("BoxDes") != null)
                {
                    try
                    {
                        // Boolean.Parse accepts "True" or "False" in any case, which is what a
                        // stored bool becomes with ToString. Any other text falls back to
                        // Preferenze.RiquadroDesignazioni, as does a missing tag.
                        res = Boolean.Parse(md.get_ObjTags("BoxDes").ToString());
                    }
                    catch (System.Exception)
                    {
                        res = Preferenze.RiquadroDesignazioni;
                    }
                }
                else
                    res = Preferenze.RiquadroDesignazioni;

                md.Current = origHandle;
                return res;
            }
            set
            {
                if (md == null) return;
                if (handle == 0) return;
                md.Current = handle;
                md.set_ObjTags("BoxDes", value);
                // As with PosizioneDesignazione, re-assigning Designazione rebuilds the label so
                // the new box style takes effect.
                Designazione = Designazione == null ? "" : Designazione;
            }
        }

        public double DimensioneFont
        {
            get
            {
                md.ObjMove(ObjMove.OM_First);
                // Converts typographic points to millimetres at 0.3528 mm per point, so a 10 pt
                // font reports 3.528.
                return md.FontSize * 0.3528;
            }
        }

        #region Generali

        public MetaDraw CurrentObject
        {
            get { return md; }
            set
            {
                // Assigning the control is the entry point: it records the object under the cursor
                // as handle, or OH_Nothing for null, and then rebuilds propertyAvailable. md must
                // be set first, because SwitchObjectType reads it.
                md = value;
                if (md != null)
                    handle = md.Current;
                else
                    handle = ObjHandle.OH_Nothing;
                SwitchObjectType();
            }
        }

        public ObjectTypes ObjectType
        {
            // Type of the object under the cursor at the moment of the call; SwitchObjectType
            // relies on this while it walks the selection.
            get { return md.ObjType; }
        }

        public bool IsHotSpot
        {
            get
            {
                // Any positive ObjHotSpot value counts as a hot spot.
                return md.ObjHotSpot > 0;
            }
        }

        public bool IsLink
        {
            get
            {

                // True when the ID tag begins with LINK_, the same prefix that the Designazione
                // setter and SwitchObjectType test.
                if (md.get_ObjTags("ID") != null && md.get_ObjTags("ID").ToString().StartsWith("LINK_"))
                    return true;
                return false;
            }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Seeds the availability map so IsPropertyAvailable has an answer before any control is
        /// assigned: NomeGrafico, Connessioni and Layer start true, and every other seeded key
        /// starts false.
        /// </summary>
        public PropertyWrapper()
        {
            propertyAvailable = new Hashtable();
            propertyAvailable.Add("NomeGrafico", true);
            propertyAvailable.Add("ColoreLinea", false);
            propertyAvailable.Add("SpessoreLinea", false);
            propertyAvailable.Add("StileLinea", false);

            propertyAvailable.Add("StileLineaStart", false);
            propertyAvailable.Add("StileLineaEnd", false);
            propertyAvailable.Add("StileLineaCenter", false);
            propertyAvailable.Add("ColoreRiempimento", false);
            propertyAvailable.Add("StileRiempimento", false);
            propertyAvailable.Add("Punti", false);
            propertyAvailable.Add("Posizione", false);
            propertyAvailable.Add("Dimensione", false);
            propertyAvailable.Add("Font", false);
            propertyAvailable.Add("ColoreFont", false);
            propertyAvailable.Add("DimensioneFont", false);
            propertyAvailable.Add("Angolo", false);
            propertyAvailable.Add("Lunghezza", false);
            propertyAvailable.Add("Connessioni", true);
            propertyAvailable.Add("Layer", true);
            propertyAvailable.Add("CodiceComponente", false);
            propertyAvailable.Add("TipoComponente", false);
            propertyAvailable.Add("Designazione", false);
            propertyAvailable.Add("MostraDesignazione", false);
            propertyAvailable.Add("Note", false);
            propertyAvailable.Add("MostraInElenco", false);
            propertyAvailable.Add("MostraTesti", false);
            propertyAvailable.Add("PosizioneDesignazione", false);
            propertyAvailable.Add("BoxDesignazione", false);
            propertyAvailable.Add("NomeSimbolo", false);
            propertyAvailable.Add("Descrizione", false);
        }

        /// <summary>
        /// Works on the first object only, passing the point index with a count of -1 and no point
        /// array to ObjSetParams.
        /// </summary>
        public void RimuoviPunto(int _indicePunto)
        {
            md.ObjMove(ObjMove.OM_First);
            md.ObjSetParams(_indicePunto, -1, null, SetParamsFlags.SPF_Nothing);
        }

        /// <summary>
        /// Appends a vertex at (0,0) to the first object's point list, so points (1,1),(5,5) become
        /// (1,1),(5,5),(0,0). The list is read through Punti, which moves to the first object
        /// itself, and written back in full with ObjSetParams.
        /// </summary>
        public void AggiungiPunto()
        {
            int sizePrec = this.Punti.Length;
            int size = sizePrec + 1;
            Point[] nuoviPunti = new Point[size];
            Punti.CopyTo(nuoviPunti, 0);
            nuoviPunti[size - 1] = new Point(0, 0);

            md.ObjMove(ObjMove.OM_First);
            md.ObjSetParams(0, size, nuoviPunti, SetParamsFlags.SPF_Nothing);
        }

        /// <summary>
        /// Recomputes which properties apply to the current selection. It returns early, keeping
        /// the previous flags, when md is null or there are no ungrouped objects.
        /// </summary>
        private void SwitchObjectType()
        {
            if (md == null) return;

            int count = md.get_ObjCount(ObjHandle.OH_Ungrouped);
            if (count == 0) return;
            md.ObjMove(ObjMove.OM_First);

            // Properties that need exactly one object are seeded as count == 1, and shared styling
            // ones as true. The per-type cases below can only keep or clear these flags, never set
            // them, so each flag ends true only if every object allows it.
            propertyAvailable["NomeGrafico"] = (count == 1);
            propertyAvailable["Posizione"] = (count == 1);

            propertyAvailable["ColoreLinea"] = true;
            propertyAvailable["SpessoreLinea"] = true;
            propertyAvailable["StileLinea"] = true;
            propertyAvailable["StileLineaStart"] = true;
            propertyAvailable["StileLineaEnd"] = true;
            propertyAvailable["StileLineaCenter"] = true;
            propertyAvailable["ColoreRiempimento"] = true;
            propertyAvailable["StileRiempimento"] = true;

            propertyAvailable["Punti"] = (count == 1);
            propertyAvailable["Dimensione"] = (count == 1);

            propertyAvailable["Font"] = true;
            propertyAvailable["ColoreFont"] = true;
            propertyAvailable["DimensioneFont"] = true;

            // Angolo and Lunghezza need a single object and test the type of the first object,
            // which the cursor was just moved to.
            propertyAvailable["Angolo"] = count == 1 && ObjectType == ObjectTypes.OTLine;
            propertyAvailable["Lunghezza"] = count == 1 && ObjectType == ObjectTypes.OTLine;
            // Connessioni depends on the first object having a NumeroConnessioniMax tag, the value
            // that TipoHotSpot reads.
            propertyAvailable["Connessioni"] = md.get_ObjTags("NumeroConnessioniMax") != null;
            propertyAvailable["Layer"] = (count == 1);
            propertyAvailable["CodiceComponente"] = (count == 1);
            propertyAvailable["TipoComponente"] = (count == 1);
            propertyAvailable["Designazione"] = (count == 1);
            propertyAvailable["MostraDes"] = (count == 1);
            propertyAvailable["MostraTesti"] = (count == 1);
            propertyAvailable["Note"] = (count == 1);
            propertyAvailable["MostraDistinta"] = (count == 1);
            propertyAvailable["PosizioneDesignazione"] = (count == 1);
            propertyAvailable["BoxDesignazione"] = (count == 1);
            propertyAvailable["NomeSimbolo"] = (count == 1);
            propertyAvailable["Descrizione"] = (count == 1);


            // Walks the same number of objects from first to next. In each round, ObjectType, the
            // tag reads and IsHotSpot all look at the object under the cursor.
            for (int i = 0; i < count; i++)
            {
                // Each case either keeps a flag's stored value, via Convert.ToBoolean on it, or
                // forces it false, so the map becomes the intersection over the selection. For a
                // line plus a rectangle, ColoreRiempimento starts true, the line clears it and the
                // rectangle keeps it false, while ColoreLinea survives both. Types not listed
                // leave every flag unchanged.
                switch (ObjectType)
                {
                    case ObjectTypes.OTLine:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(propertyAvailable["Punti"]);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(propertyAvailable["StileLineaStart"]);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(propertyAvailable["StileLineaEnd"]);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(propertyAvailable["Angolo"]);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(propertyAvailable["Lunghezza"]);
                        break;
                    case ObjectTypes.OTPolygon:
                    case ObjectTypes.OTFreehand:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(propertyAvailable["Punti"]);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTPoly:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(propertyAvailable["Punti"]);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(propertyAvailable["StileLineaStart"]);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(propertyAvailable["StileLineaEnd"]);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTBezier:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(propertyAvailable["Punti"]);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(propertyAvailable["StileLineaStart"]);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(propertyAvailable["StileLineaEnd"]);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(propertyAvailable["StileLineaCenter"]);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTRectangle:
                    case ObjectTypes.OTEllipseWithSector:
                    case ObjectTypes.OTEllipse:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);

                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(propertyAvailable["ColoreRiempimento"]);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(propertyAvailable["StileRiempimento"]);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(propertyAvailable["Posizione"]);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(propertyAvailable["Dimensione"]);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTArc:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(propertyAvailable["ColoreLinea"]);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(propertyAvailable["SpessoreLinea"]);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(propertyAvailable["Punti"]);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(propertyAvailable["ColoreRiempimento"]);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(propertyAvailable["StileRiempimento"]);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    // Tag-text objects keep only Posizione and the three font properties.
                    case ObjectTypes.OTTagText:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["Punti"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(propertyAvailable["Posizione"]);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(propertyAvailable["Font"]);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(propertyAvailable["ColoreFont"]);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(propertyAvailable["DimensioneFont"]);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    // Plain text keeps StileLinea and Posizione and clears the font properties,
                    // unlike OTTagText.
                    case ObjectTypes.OTText:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(propertyAvailable["StileLinea"]);
                        propertyAvailable["Punti"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(propertyAvailable["Posizione"]);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTOle:
                    case ObjectTypes.OTDimension:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["Punti"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(false);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                    case ObjectTypes.OTImage:
                        propertyAvailable["ColoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLinea"] = Convert.ToBoolean(false);
                        propertyAvailable["Punti"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                        propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                        propertyAvailable["Posizione"] = Convert.ToBoolean(propertyAvailable["Posizione"]);
                        propertyAvailable["Dimensione"] = Convert.ToBoolean(propertyAvailable["Dimensione"]);
                        propertyAvailable["Font"] = Convert.ToBoolean(false);
                        propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                        propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                        propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                        propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                        break;
                }
                // Runs only for a single selection, so it executes once. A SYM_ ID enables every
                // component field. A LINK_ ID sets a subset true and leaves MostraTesti, Note,
                // NomeSimbolo and Descrizione at their seeded value. Any other ID, or none, clears
                // them all.
                if (count == 1)
                {
                    object tag = md.get_ObjTags("ID");
                    if (tag != null && tag.ToString().StartsWith("SYM_"))
                    {
                        propertyAvailable["CodiceComponente"] = true;
                        propertyAvailable["TipoComponente"] = true;
                        propertyAvailable["MostraDes"] = true;
                        propertyAvailable["MostraTesti"] = true;
                        propertyAvailable["Designazione"] = true;
                        propertyAvailable["Note"] = true;
                        propertyAvailable["MostraDistinta"] = true;
                        propertyAvailable["PosizioneDesignazione"] = true;
                        propertyAvailable["BoxDesignazione"] = true;
                        propertyAvailable["NomeSimbolo"] = true;
                        propertyAvailable["Descrizione"] = true;
                    }
                    else if (tag != null && tag.ToString().StartsWith("LINK_"))
                    {
                        propertyAvailable["CodiceComponente"] = true;
                        propertyAvailable["TipoComponente"] = true;
                        propertyAvailable["MostraDistinta"] = true;
                        propertyAvailable["MostraDes"] = true;
                        propertyAvailable["Designazione"] = true;
                        propertyAvailable["PosizioneDesignazione"] = true;
                        propertyAvailable["BoxDesignazione"] = true;
                    }
                    else
                    {
                        propertyAvailable["CodiceComponente"] = false;
                        propertyAvailable["TipoComponente"] = false;
                        propertyAvailable["MostraDes"] = false;
                        propertyAvailable["MostraTesti"] = false;
                        propertyAvailable["Designazione"] = false;
                        propertyAvailable["Note"] = false;
                        propertyAvailable["MostraDistinta"] = false;
                        propertyAvailable["PosizioneDesignazione"] = false;
                        propertyAvailable["BoxDesignazione"] = false;
                        propertyAvailable["NomeSimbolo"] = false;
                        propertyAvailable["Descrizione"] = false;
                    }
                }

                // Hot spots override the type result: every styling and geometry flag listed here
                // is cleared, except Posizione and Connessioni, which keep their current value.
                if (IsHotSpot)
                {
                    propertyAvailable["ColoreLinea"] = Convert.ToBoolean(false);
                    propertyAvailable["SpessoreLinea"] = Convert.ToBoolean(false);
                    propertyAvailable["StileLinea"] = Convert.ToBoolean(false);

                    propertyAvailable["Punti"] = Convert.ToBoolean(false);

                    propertyAvailable["StileLineaStart"] = Convert.ToBoolean(false);
                    propertyAvailable["StileLineaEnd"] = Convert.ToBoolean(false);
                    propertyAvailable["StileLineaCenter"] = Convert.ToBoolean(false);

                    propertyAvailable["ColoreRiempimento"] = Convert.ToBoolean(false);
                    propertyAvailable["StileRiempimento"] = Convert.ToBoolean(false);
                    propertyAvailable["Posizione"] = Convert.ToBoolean(propertyAvailable["Posizione"]);
                    propertyAvailable["Dimensione"] = Convert.ToBoolean(false);
                    propertyAvailable["Font"] = Convert.ToBoolean(false);
                    propertyAvailable["ColoreFont"] = Convert.ToBoolean(false);
                    propertyAvailable["DimensioneFont"] = Convert.ToBoolean(false);
                    propertyAvailable["Angolo"] = Convert.ToBoolean(false);
                    propertyAvailable["Lunghezza"] = Convert.ToBoolean(false);
                    propertyAvailable["Connessioni"] = Convert.ToBoolean(propertyAvailable["Connessioni"]);
                }

                // Links never offer point editing, whatever their object type.
                if (IsLink)
                {
                    propertyAvailable["Punti"] = Convert.ToBoolean(false);
                }
                md.ObjMove(ObjMove.OM_Next);
            }
            // Leaves the cursor on the first object once the walk is done.
            md.ObjMove(ObjMove.OM_First);
        }

        /// <summary>
        /// A key not in the map reads as false, because the Hashtable indexer returns null for it
        /// and Convert.ToBoolean(null) is false.
        /// </summary>
        public bool IsPropertyAvailable(string _key)
        {
            return Convert.ToBoolean(propertyAvailable[_key]);
        }
    }
}
