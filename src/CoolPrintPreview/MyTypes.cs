/*
 * Defines a list type that holds Image objects and a five-value zoom mode enumeration.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CoolPrintPreview {
    internal class PageImageList : System.Collections.Generic.List<System.Drawing.Image> { }

    internal enum ZoomMode {
        ActualSize,
        FullPage,
        PageWidth,
        TwoPages,
        Custom
    }
}//namespace
