/*
 * Builds the BuscaTriada.aspx search page on top of _Default: text boxes for SIP, DNI, name, two
 * surnames and birth date, eight regular-expression validators, a Buscar button, a paged and
 * sortable results grid, a hidden read-only response box and a back link. Each request gets a new
 * instance. FrameworkInitialize points it at a shared string resource, then __BuildControlTree
 * assembles the head and form in document order. Each builder creates one control, stores it in a
 * page field, applies the skin, sets properties and wires handlers from _Default. Static fields
 * keep the resource and file dependencies, which the first constructor fills once.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// This is the page type that serves BuscaTriada.aspx. It builds the whole control tree in code
    /// on top of _Default, which supplies the event handlers wired below.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class buscatriada_aspx : _Default, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so every instance of the page type shares it. The constructor runs the resource
        /// and dependency setup only while it is still false, and nothing here ever resets it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Set once from ReadStringResource and handed to SetStringResourcePointer on every
        /// request. Each CreateResourceBasedLiteralControl call cuts its markup out of this
        /// resource by offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped list of the two dependency paths. The constructor builds it once, and
        /// AddWrappedFileDependencies in FrameworkInitialize attaches it to every new instance.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Page.IsReusable is false, so a new instance is built for every request and this
        /// constructor runs each time. Only the block guarded by __initialized is skipped after the
        /// first run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public buscatriada_aspx() {
            string[] dependencies;
            // The app-relative path is assigned on every instance, outside the guarded block,
            // because it is instance state and each new page object starts without it.
            this.AppRelativeVirtualPath = "~/BuscaTriada.aspx";
            // This setup runs only while the static flag is false, so it is done once for the page
            // type rather than per request, and every later instance reuses the same string
            // resource and dependency list.
            if ((buscatriada_aspx.@__initialized == false)) {
                // The resource is read before the flag is set. If this call or the dependency
                // wrapping throws, __initialized stays false and the next construction retries the
                // whole setup.
                buscatriada_aspx.@__stringResource = this.ReadStringResource();
                // The array length, 2, must equal the number of paths assigned below. A third path
                // would need the size raised, or its assignment throws IndexOutOfRangeException.
                dependencies = new string[2];
                dependencies[0] = "~/BuscaTriada.aspx";
                dependencies[1] = "~/BuscaTriada.aspx.cs";
                // The .aspx and its .aspx.cs are registered as file dependencies, so a change to
                // either file invalidates this page type.
                buscatriada_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Setting the flag last keeps it false until both statics have been assigned.
                buscatriada_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days (30000000 / 86400). It is
            // set on every construction, not inside the one-time block, because it belongs to the
            // current request's server context. ASP.NET only enforces this timeout when debug
            // compilation is off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the title element. Its single literal child, Untitled Page, is the document
        /// title, and __BuildControl__control2 adds this control as the head's first child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControlTitle1() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server-side head: first the title control, then the resource slice starting
        /// at offset 0. The title therefore renders ahead of the markup held in that slice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The string passed here is the tag name the head renders with.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControlTitle1();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The resource slices are contiguous: 0+983=983, 983+485=1468, 1468+340=1808 and
            // 1808+267=2075, with the last slice ending at 2389. Editing the markup ahead of any
            // slice shifts every later offset, so all of these pairs must stay in step with the
            // resource.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 983, true));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the fixed caption label. In the form only a whitespace literal separates it from
        /// lblLogueado, so the two render on one line as caption and value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblEstaUd() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            // The control is stored in its page field before it is configured, so code-behind that
            // uses lblEstaUd sees this same instance.
            this.lblEstaUd = @__ctrl;
            // ApplyStyleSheetSkin runs before the properties below, so the explicit values here
            // override any theme skin. Every control follows this same order.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblEstaUd";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            // This caption is the only one of the pair with text at build time. The neighbouring
            // lblLogueado starts empty and shows nothing until its Text is assigned elsewhere.
            @__ctrl.Text = "Está ud. logueado como: ";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the label that holds the value next to the caption. With no Text set, it renders
        /// an empty span with the bold style and colour given below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblLogueado() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblLogueado = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblLogueado";
            @__ctrl.Attributes["style"] = "font-weight: 700; color: #0000FF";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the SIP input box. RegularExpressionValidator1 finds it through the ID string
        /// below, not through the txtSip field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtSip() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtSip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // If this ID is renamed without updating ControlToValidate in
            // RegularExpressionValidator1, that validator throws an HttpException because it
            // cannot find the control to check.
            @__ctrl.ID = "txtSip";
            // MaxLength 7 matches the upper bound of 7 digits in the SIP pattern.
            @__ctrl.MaxLength = 7;
            @__ctrl.Attributes["style"] = "text-align: center";
            // The width is a fixed pixel value and does not follow MaxLength, so both must be
            // edited together if the SIP length changes.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(56D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a hidden label kept beside the SIP box. While Visible is false it renders no
        /// markup, but server code can still read and set its Text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblSip() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblSip = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblSip";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the SIP format validator. It runs in the browser when client script is enabled
        /// and again on the server when Button1 posts back. The server check sets its IsValid flag
        /// and so Page.IsValid.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator1() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator1";
            // ControlToValidate holds an ID, not a reference. It is looked up at run time from the
            // validator's naming container, which here is the page.
            @__ctrl.ControlToValidate = "txtSip";
            // No Text is set, so this ErrorMessage shows in the validator's own place. Display
            // keeps its default of Static, so space for the message is reserved even while the
            // input is valid.
            @__ctrl.ErrorMessage = "* Introduzca los dígitos del SIP (Ej. 1234567, 12345, ...)";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            // A RegularExpressionValidator must match the whole value, so this accepts 4 to 7
            // digits only. For example, 1234 and 1234567 pass, while 123 fails. An empty box is
            // not checked by this validator at all, so a search with no SIP is still allowed.
            @__ctrl.ValidationExpression = "([0-9]{4,7})";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the DNI input box, which RegularExpressionValidator2 finds by its ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtNif() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNif = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNif";
            // MaxLength 8 equals the exact length the DNI pattern demands.
            @__ctrl.MaxLength = 8;
            // text-transform only changes how the value is displayed. The posted value keeps the
            // case the user typed, which is why the DNI pattern accepts lower-case x and y.
            @__ctrl.Attributes["style"] = "text-transform: uppercase; text-align: center";
            // The 66-pixel width is a fixed layout value and does not follow MaxLength.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(66D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden DNI companion label. It renders nothing while Visible is false, but server code
        /// can still reach its value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblNif() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNif = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNif";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the DNI format validator. Like the SIP validator it only checks a non-empty
        /// value, so leaving DNI blank passes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator2() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator2";
            @__ctrl.ControlToValidate = "txtNif";
            // MaxLength only stops a browser from typing a ninth character. The server still
            // applies the pattern to whatever value is posted, so an over-long posted value fails
            // here.
            @__ctrl.ErrorMessage = "* Introduzca los 8 dígitos del DNI (Ej. 12345678, X1234567, ...)";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            // The whole 8-character value must match: the first character is an X or Y in either
            // case, or a digit, and seven digits follow. For example, 12345678 and x1234567 pass,
            // while 1234567 (7 characters) fails.
            @__ctrl.ValidationExpression = "([XxYy0-9][0-9]{7})";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the name box. No MaxLength is set, so any length is accepted, and only the
        /// digit-free rule in RegularExpressionValidator3 constrains the value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtNombre() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtNombre = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtNombre";
            // The upper-case style is cosmetic only; the submitted name keeps its original case.
            @__ctrl.Attributes["style"] = "text-transform: uppercase; text-align: left;";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(266D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// lblSip and lblNif sit in the same cell as their text box, but this hidden label is
        /// placed in the third cell, next to its validator.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblNombre() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblNombre = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblNombre";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the name validator. A value such as ABC DEF passes, while ABC2 fails because of
        /// its single digit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator3() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator3 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator3";
            @__ctrl.ControlToValidate = "txtNombre";
            // The three name validators share this message, so a user sees the same text whichever
            // name field holds a digit.
            @__ctrl.ErrorMessage = "* Introduzca únicamente letras";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            // \D* matches any run of non-digit characters, including spaces, punctuation and the
            // empty string. Any single digit makes the value fail. The same rule is used for both
            // surnames.
            @__ctrl.ValidationExpression = "([\\D]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first surname box, styled like the name box and also without a length limit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtApellido1() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtApellido1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtApellido1";
            @__ctrl.Attributes["style"] = "text-transform: uppercase; text-align: left;";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(266D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden label for the first surname, placed in the validator cell like lblNombre.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblApellido1() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblApellido1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblApellido1";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the first surname validator with the same digit-free pattern as the name
        /// validator. Changing the rule means editing all three copies.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator4() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator4 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator4";
            @__ctrl.ControlToValidate = "txtApellido1";
            @__ctrl.ErrorMessage = "* Introduzca únicamente letras";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            @__ctrl.ValidationExpression = "([\\D]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second surname box. Its style sets only the upper-case transform, not the
        /// left alignment set on the other two name boxes, so its text alignment is the browser
        /// default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtApellido2() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtApellido2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtApellido2";
            @__ctrl.Attributes["style"] = "text-transform: uppercase";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(266D, System.Web.UI.WebControls.UnitType.Pixel);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden label for the second surname, in the validator cell like the other name labels.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblApellido2() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblApellido2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblApellido2";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second surname validator, the third copy of the digit-free rule.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator5() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator5 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator5";
            @__ctrl.ControlToValidate = "txtApellido2";
            @__ctrl.ErrorMessage = "* Introduzca únicamente letras";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            @__ctrl.ValidationExpression = "([\\D]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a hidden label. The form builder's call order places it right after a resource
        /// slice and before the birth date row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblExprOrd() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblExprOrd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblExprOrd";
            @__ctrl.Visible = false;
            // Label treats a lone literal child as its Text. After the call below, Text reads
            // Numero SIP; it does not hold a child control.
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The hidden label starts with the text "Numero SIP" and keeps whatever value is later
            // assigned to it across postbacks.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Numero SIP"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the day box, the first of three narrow boxes that the form separates with slash
        /// literals.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtDia() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtDia = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtDia";
            // MaxLength 2 caps the day at two characters. The month box does the same, and the
            // year box allows four.
            @__ctrl.MaxLength = 2;
            // The month box shares this 17-pixel width, and the year box gets 31 pixels for its
            // four characters.
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(17D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Attributes["style"] = "text-align: right";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the month box, the same as the day box apart from its ID.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtMes() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtMes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtMes";
            @__ctrl.MaxLength = 2;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(17D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Attributes["style"] = "text-align: right";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the year box. MaxLength 4 lets a browser post at most four characters.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtAnyo() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtAnyo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtAnyo";
            @__ctrl.MaxLength = 4;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(31D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Attributes["style"] = "text-align: right";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds an empty, visible label placed after the date boxes. Unlike most companion labels
        /// it is not hidden, so any Text set on it shows in the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblDia() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDia = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblDia";
            return @__ctrl;
        }
        
        /// <summary>
        /// Visible, empty month label, built like lblDia.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblMes() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblMes = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblMes";
            return @__ctrl;
        }
        
        /// <summary>
        /// Visible, empty year label, built like lblDia.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblAnyo() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAnyo = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblAnyo";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the day validator. It tests characters only, so 00 and 99 both pass, and nothing
        /// here ties the day to the month or year.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator6() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator6 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator6";
            @__ctrl.ControlToValidate = "txtDia";
            @__ctrl.ErrorMessage = "* Introduzca únicamente números";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            // Only digit characters are accepted, and any number of them, up to the box's
            // MaxLength of 2. Both the month and year validators use the same pattern, limited to
            // 2 and 4 characters respectively. An empty box is not validated.
            @__ctrl.ValidationExpression = "([0-9]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the month validator. Only digits are required, so 13 passes as readily as 12.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator8() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator8 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator8";
            @__ctrl.ControlToValidate = "txtMes";
            @__ctrl.ErrorMessage = "* Introduzca únicamente números";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            @__ctrl.ValidationExpression = "([0-9]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the year validator. The pattern sets no minimum length or range, so with
        /// MaxLength 4 both 5 and 9999 pass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.RegularExpressionValidator @__BuildControlRegularExpressionValidator7() {
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RegularExpressionValidator();
            this.RegularExpressionValidator7 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "RegularExpressionValidator7";
            @__ctrl.ControlToValidate = "txtAnyo";
            @__ctrl.ErrorMessage = "* Introduzca únicamente números";
            @__ctrl.Attributes["style"] = "font-weight: 700; font-style: italic";
            @__ctrl.ValidationExpression = "([0-9]*)";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Buscar button. CausesValidation keeps its default of true and no
        /// ValidationGroup is set, so a click runs all eight validators before Click is raised. A
        /// server-side failure does not stop Click: Button1_Click still runs with Page.IsValid
        /// false, so code there that relies on valid input has to check it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Button @__BuildControlButton1() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.Button1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Button1";
            @__ctrl.Attributes["style"] = "text-align: center";
            @__ctrl.Text = "Buscar";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(125D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.Font.Bold = true;
            // Click is wired to Button1_Click on the base page. The search runs only on a postback
            // caused by this button, after the validators have evaluated.
            @__ctrl.Click += new System.EventHandler(this.Button1_Click);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblPagInd() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPagInd = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPagInd";
            @__ctrl.Visible = false;
            System.Web.UI.IParserAccessor @__parser;
            // Label turns its lone literal child into Text, so Text starts as the string 0. Code
            // that treats it as a page number must parse it; for example, int.Parse gives 0.
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // This label is never rendered, but its text, starting at "0", still round-trips in
            // view state. That lets it carry a value between postbacks.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("0"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a hidden label in the button row's third cell, next to lblPagInd and lblPass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblUser() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblUser = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblUser";
            // Hidden labels like this one are not sent to the browser as markup, yet their text is
            // kept across postbacks in view state.
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden label placed after lblUser. Like lblUser, it renders no markup while Visible is
        /// false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblPass() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblPass = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblPass";
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a visible label with no initial text, in the row whose cell spans two columns. It
        /// shows nothing until code assigns Text, and then uses the bold italic style and colour
        /// given below.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblAviso() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblAviso = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblAviso";
            @__ctrl.Attributes["style"] = "font-weight: 700; color: #FF0000; font-style: italic;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the second visible label in that spanning cell. Only whitespace separates it from
        /// lblAviso, so both messages can show on one line.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.Label @__BuildControllblCuenta() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblCuenta = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lblCuenta";
            @__ctrl.Attributes["style"] = "font-weight: 700; color: #0000FF; font-style: italic;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Receives the grid's existing PagerSettings and changes it in place; it does not return a
        /// new object.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control4(System.Web.UI.WebControls.PagerSettings @__ctrl) {
            // The pager is drawn above and below the grid, so both copies raise the same
            // PageIndexChanging event.
            @__ctrl.Position = System.Web.UI.WebControls.PagerPosition.TopAndBottom;
        }
        
        /// <summary>
        /// Sets the grid's FooterStyle with the same three values the header builder uses.
        /// ShowFooter keeps its default of false, so this style only shows if a footer is turned
        /// on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(124)))), ((int)(((byte)(209)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Sets the back colour of even-indexed rows (0, 2, 4, ...). Odd-indexed rows use
        /// AlternatingRowStyle merged over this style, so they keep the centre alignment set on
        /// RowStyle but take their own back colour.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control6(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
        }
        
        /// <summary>
        /// Builds the select column, the only field added to the grid explicitly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CommandField @__BuildControl__control8() {
            System.Web.UI.WebControls.CommandField @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CommandField();
            // An image button is used for Select, so a click raises SelectedIndexChanging through
            // that image. The image path is relative to the application root.
            @__ctrl.ButtonType = System.Web.UI.WebControls.ButtonType.Image;
            // The ~ prefix is resolved against the application root when the grid renders, so the
            // path still works if the page moves into a folder.
            @__ctrl.SelectImageUrl = "~/sip.PNG";
            // Only the select button is shown. The edit, delete and insert buttons keep their
            // default of false.
            @__ctrl.ShowSelectButton = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the select column to the grid's Columns. AutoGenerateColumns keeps its default of
        /// true, and generated data columns come after declared ones. Each row therefore starts
        /// with the select image, followed by one column per field of the bound data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(System.Web.UI.WebControls.DataControlFieldCollection @__ctrl) {
            System.Web.UI.WebControls.CommandField @__ctrl1 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Pager row style, with the same back colour values as the edit row style set later. The
        /// two are separate objects and must be edited separately.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control9(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(97)))), ((int)(((byte)(191)))));
            @__ctrl.ForeColor = System.Drawing.Color.White;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Selected row style. Its fore colour repeats the triple used for the grid's own
        /// ForeColor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control10(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(221)))), ((int)(((byte)(241)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
        }
        
        /// <summary>
        /// Header colours, duplicated from the footer builder rather than shared with it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(124)))), ((int)(((byte)(209)))));
            @__ctrl.Font.Bold = true;
            @__ctrl.ForeColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Edit row back colour. It only appears when EditIndex points at a row, and it keeps the
        /// centre alignment set earlier on EditRowStyle.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control12(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(97)))), ((int)(((byte)(191)))));
        }
        
        /// <summary>
        /// Odd-indexed data rows get this back colour, which differs from RowStyle and gives the
        /// striped look.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control13(System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.BackColor = System.Drawing.Color.White;
        }
        
        /// <summary>
        /// Builds the results grid. No data source is attached here, so it renders no table until
        /// code binds data. Its paging, sorting and selection all depend on the handlers wired at
        /// the end.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.GridView @__BuildControlgrdResultado() {
            System.Web.UI.WebControls.GridView @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.GridView();
            this.grdResultado = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "grdResultado";
            @__ctrl.CellPadding = 4;
            // This fore colour applies to the whole table, and rows and cells that set none of
            // their own inherit it.
            @__ctrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            // PageIndex starts at the first page. A PageIndexChanging handler has to copy
            // NewPageIndex into this property itself.
            @__ctrl.PageIndex = 0;
            // Fifty rows are shown per page with a zero-based index. For example, PageIndex 2
            // shows rows 101 to 150 of the result.
            @__ctrl.PageSize = 50;
            @__ctrl.Attributes["style"] = "font-weight: 700; font-family: Arial, Helvetica, sans-serif; font-size: small";
            // The header, edit and row alignments are set before the style builders run. The
            // builders add colours to the same style objects without resetting alignment.
            @__ctrl.HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.EditRowStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.RowStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            @__ctrl.HeaderStyle.BorderStyle = System.Web.UI.WebControls.BorderStyle.Double;
            @__ctrl.HeaderStyle.BorderWidth = new System.Web.UI.WebControls.Unit(2D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AllowSorting = true;
            // With AllowPaging and PageSize 50, a bound result of 120 rows gives three pages, and
            // the last page holds 20 rows.
            @__ctrl.AllowPaging = true;
            // Each builder receives one of the grid's own style or settings objects and edits it
            // in place.
            this.@__BuildControl__control4(@__ctrl.PagerSettings);
            this.@__BuildControl__control5(@__ctrl.FooterStyle);
            this.@__BuildControl__control6(@__ctrl.RowStyle);
            // Columns receives the select field before any data binding, so it stays first.
            this.@__BuildControl__control7(@__ctrl.Columns);
            this.@__BuildControl__control9(@__ctrl.PagerStyle);
            this.@__BuildControl__control10(@__ctrl.SelectedRowStyle);
            // HeaderStyle alignment and the double 2-pixel border were set earlier. This call adds
            // the colours and bold text on top of them, and does not replace them.
            this.@__BuildControl__control11(@__ctrl.HeaderStyle);
            this.@__BuildControl__control12(@__ctrl.EditRowStyle);
            this.@__BuildControl__control13(@__ctrl.AlternatingRowStyle);
            // GridView raises PageIndexChanging and Sorting without paging or sorting the data
            // itself when it is not bound to a data source control. Each of these handlers must
            // rebind the grid, otherwise paging or sorting throws.
            @__ctrl.PageIndexChanging += new System.Web.UI.WebControls.GridViewPageEventHandler(this.grdResultado_PageIndexChanging);
            // NewSelectedIndex in SelectedIndexChanging is the row's index on the current page, 0
            // to 49. Selecting the third row on page index 2 gives 2, not 102.
            @__ctrl.SelectedIndexChanging += new System.Web.UI.WebControls.GridViewSelectEventHandler(this.GridView1_SelectedIndexChanging1);
            // Sorting supplies the clicked column's SortExpression and a SortDirection. On a grid
            // not bound to a data source control, that direction does not toggle by itself between
            // clicks.
            @__ctrl.Sorting += new System.Web.UI.WebControls.GridViewSortEventHandler(this.GridView1_Sorting);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the response box, which starts read-only and hidden.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtResp() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtResp = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtResp";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(309D, System.Web.UI.WebControls.UnitType.Pixel);
            // The response box is read-only and stays hidden until code shows it. Its 739 by 309
            // pixel multi-line size is fixed here.
            @__ctrl.ReadOnly = true;
            @__ctrl.Attributes["style"] = "text-align: left";
            // MultiLine renders a textarea, so Width and Height set its visible box and longer
            // text scrolls inside it.
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(739D, System.Web.UI.WebControls.UnitType.Pixel);
            // While Visible is false nothing is rendered, so the box posts back no value until
            // code makes it visible.
            @__ctrl.Visible = false;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the back link at the end of the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.HyperLink @__BuildControlHyperLink1() {
            System.Web.UI.WebControls.HyperLink @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.HyperLink();
            this.HyperLink1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "HyperLink1";
            @__ctrl.ImageUrl = "~/Flecha.gif";
            // The "Atrás" link goes to ~/Default.aspx, resolved from the application root, and is
            // drawn with the Flecha.gif image.
            @__ctrl.NavigateUrl = "~/Default.aspx";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // HyperLink turns its lone literal child into Text. Because ImageUrl is set, that Text
            // becomes the image's alternate text, not visible link text.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Atrás"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form and all of its content, with literal markup and controls alternating.
        /// Each builder also stores its control in the matching page field, so those fields are
        /// only set once this method has run.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form's children are added in document order, and that order is the render order.
            // Moving a control call changes where it appears inside the surrounding table markup.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(983, 485, false));
            // The caption and its value label open the form, right after the markup slice at
            // offset 983.
            System.Web.UI.WebControls.Label @__ctrl1 = this.@__BuildControllblEstaUd();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl2 = this.@__BuildControllblLogueado();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The last argument of each resource slice flags whether that slice holds only ASCII
            // characters. It is true here and false for the slices at 983 and 1808, and it must
            // match the slice's content.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1468, 340, true));
            // The SIP box comes next. From here on, each field row has a label cell, a cell with
            // the input and sometimes its hidden label, and a third cell with the validator.
            System.Web.UI.WebControls.TextBox @__ctrl3 = this.@__BuildControltxtSip();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl4 = this.@__BuildControllblSip();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl5 = this.@__BuildControlRegularExpressionValidator1();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style7\">\r\n                DNI:             </td>\r\n            <td class=\"style10\">\r\n                "));
            // DNI row, in the same three-cell layout as the SIP row.
            System.Web.UI.WebControls.TextBox @__ctrl6 = this.@__BuildControltxtNif();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl7 = this.@__BuildControllblNif();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl8 = this.@__BuildControlRegularExpressionValidator2();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style7\">\r\n                Nombre:             </td>\r\n            <td class=\"style10\">\r\n                "));
            // Name row. The input cell holds only the text box, and the hidden label moves to the
            // validator cell.
            System.Web.UI.WebControls.TextBox @__ctrl9 = this.@__BuildControltxtNombre();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl10 = this.@__BuildControllblNombre();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl11 = this.@__BuildControlRegularExpressionValidator3();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style7\">\r\n                Apellido 1:             </td>\r\n            <td class=\"style10\">\r\n                "));
            // First surname row, laid out like the name row.
            System.Web.UI.WebControls.TextBox @__ctrl12 = this.@__BuildControltxtApellido1();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl13 = this.@__BuildControllblApellido1();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl14 = this.@__BuildControlRegularExpressionValidator4();
            @__parser.AddParsedSubObject(@__ctrl14);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style7\">\r\n                Apellido 2:\r\n            </td>\r\n            <td class=\"style10\">\r\n                "));
            // Second surname row, laid out like the name row.
            System.Web.UI.WebControls.TextBox @__ctrl15 = this.@__BuildControltxtApellido2();
            @__parser.AddParsedSubObject(@__ctrl15);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl16 = this.@__BuildControllblApellido2();
            @__parser.AddParsedSubObject(@__ctrl16);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl17 = this.@__BuildControlRegularExpressionValidator5();
            @__parser.AddParsedSubObject(@__ctrl17);
            // After the second surname's validator, the slice at offset 1808 supplies the markup
            // up to lblExprOrd. The cell around that label is therefore defined in the resource,
            // not inline.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1808, 267, false));
            System.Web.UI.WebControls.Label @__ctrl18 = this.@__BuildControllblExprOrd();
            @__parser.AddParsedSubObject(@__ctrl18);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style7\">\r\n                Fecha de&nbsp; nacimiento: </td>\r\n            <td class=\"style10\" valign=\"middle\">\r\n                "));
            // Birth date row: day, month and year boxes joined by slash literals with non-breaking
            // spaces, then the three empty labels.
            System.Web.UI.WebControls.TextBox @__ctrl19 = this.@__BuildControltxtDia();
            @__parser.AddParsedSubObject(@__ctrl19);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n&nbsp;/&nbsp; "));
            System.Web.UI.WebControls.TextBox @__ctrl20 = this.@__BuildControltxtMes();
            @__parser.AddParsedSubObject(@__ctrl20);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n&nbsp;/\r\n&nbsp;"));
            System.Web.UI.WebControls.TextBox @__ctrl21 = this.@__BuildControltxtAnyo();
            @__parser.AddParsedSubObject(@__ctrl21);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl22 = this.@__BuildControllblDia();
            @__parser.AddParsedSubObject(@__ctrl22);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl23 = this.@__BuildControllblMes();
            @__parser.AddParsedSubObject(@__ctrl23);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl24 = this.@__BuildControllblAnyo();
            @__parser.AddParsedSubObject(@__ctrl24);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            // The three date validators share one cell, separated by line breaks, so their
            // messages stack.
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl25 = this.@__BuildControlRegularExpressionValidator6();
            @__parser.AddParsedSubObject(@__ctrl25);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <br />\r\n                "));
            // The validators are placed in the order day, month, year. The field names run 6, 8,
            // 7, so the middle one, validator 8, checks the month.
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl26 = this.@__BuildControlRegularExpressionValidator8();
            @__parser.AddParsedSubObject(@__ctrl26);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <br />\r\n                "));
            System.Web.UI.WebControls.RegularExpressionValidator @__ctrl27 = this.@__BuildControlRegularExpressionValidator7();
            @__parser.AddParsedSubObject(@__ctrl27);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style2\">\r\n                &nbsp;</td>\r\n            <td class=\"style10\">\r\n                "));
            // Button row: Buscar in the middle cell, and the three hidden holder labels in the
            // third cell.
            System.Web.UI.WebControls.Button @__ctrl28 = this.@__BuildControlButton1();
            @__parser.AddParsedSubObject(@__ctrl28);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n            <td>\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl29 = this.@__BuildControllblPagInd();
            @__parser.AddParsedSubObject(@__ctrl29);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl30 = this.@__BuildControllblUser();
            @__parser.AddParsedSubObject(@__ctrl30);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl31 = this.@__BuildControllblPass();
            @__parser.AddParsedSubObject(@__ctrl31);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td class=\"style2\">\r\n                &nbsp;</td>\r\n            <td class=\"style3\" colspan=\"2\">\r\n                "));
            // Message row: its cell spans two columns and holds lblAviso, then lblCuenta.
            System.Web.UI.WebControls.Label @__ctrl32 = this.@__BuildControllblAviso();
            @__parser.AddParsedSubObject(@__ctrl32);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                "));
            System.Web.UI.WebControls.Label @__ctrl33 = this.@__BuildControllblCuenta();
            @__parser.AddParsedSubObject(@__ctrl33);
            // This literal closes the first table and opens the second, which holds the grid and
            // then the response box.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <table class=\"style1\">\r\n        <tr>\r\n            <td style=\"text-align: left\">\r\n                "));
            System.Web.UI.WebControls.GridView @__ctrl34 = this.@__BuildControlgrdResultado();
            @__parser.AddParsedSubObject(@__ctrl34);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                <br />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td style=\"text-align: left\">\r\n                "));
            System.Web.UI.WebControls.TextBox @__ctrl35 = this.@__BuildControltxtResp();
            @__parser.AddParsedSubObject(@__ctrl35);
            // The slice at offset 2075 sits between the response box and the back link, so any
            // markup between those two comes from the resource.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(2075, 314, true));
            System.Web.UI.WebControls.HyperLink @__ctrl36 = this.@__BuildControlHyperLink1();
            @__parser.AddParsedSubObject(@__ctrl36);
            // Closes the cell, row and second table; the form's own closing tag is written after
            // this.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    "));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's root content (doctype, html opening, head, body with the form, and
        /// closing tags) and adds each as a direct child of the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(buscatriada_aspx @__ctrl) {
            // The culture is set before any control is created, so culture-dependent formatting
            // applies from the start of the tree.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The doctype and html opening tag are plain literals, not controls, and render
            // exactly as written.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n"));
            // The head is built before the form, so head markup always comes before body markup in
            // the output.
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<body>\r\n    "));
            // The form builder runs here, and only at this point are the page's control fields
            // assigned.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Runs at the start of request processing, before Init. Each step below depends on the
        /// steps before it, so their order must be kept.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base call runs first, so the page's own framework setup is complete before the
            // tree is added.
            base.FrameworkInitialize();
            // SetStringResourcePointer has to run before the tree is built, because the head, the
            // form and the closing block all cut their markup out of this shared string resource
            // by offset and length.
            this.SetStringResourcePointer(buscatriada_aspx.@__stringResource, 0);
            // The tree is rebuilt for every request, so each instance gets fresh controls. View
            // state is applied to them later in the lifecycle.
            this.@__BuildControlTree(this);
            // Attaches the dependencies cached in the static field, so every instance reports the
            // same two files.
            this.AddWrappedFileDependencies(buscatriada_aspx.@__fileDependencies);
            // ValidateInput only switches on request validation; the check itself happens when
            // Form, QueryString or Cookies are first read. Posted values that look like markup
            // then throw before the handlers can use them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // The returned value identifies this page's control layout to view state. If the
            // layout changes and this number stays the same, old view state may be applied to a
            // different control tree.
            return -1022890024;
        }
        
        /// <summary>
        /// Hands the request to the page base class, which calls FrameworkInitialize and then runs
        /// the rest of the lifecycle. This override adds no behaviour of its own.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
