// Stand-in for the SVG Importer's SVGImage: a UI graphic with a colour.
using UnityEngine.UI;

namespace SVGImporter
{
    public class SVGImage : Graphic { }
}
