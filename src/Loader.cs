/*
 * Builds a Level from an XmlDocument by reading a ground grid out of it. The document's first
 * child must have child nodes. That node's own first child carries width and height attributes and
 * one child per tile in row order, each with floorTile and height attributes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml;

namespace TBMNT
{
    public class Loader
    {
        public static void loadCommonsFromXmlDocument(XmlDocument xmlDoc)
        {
            return;
        }

        public static Level loadLevelFromXmlDocument(XmlDocument xmlDoc)
        {
            Level l = new Level();
            setCurrentLevelFromXmlDocument(l, xmlDoc);
            return l;
        }

        public static void setCurrentLevelFromXmlDocument(Level level, XmlDocument xmlDoc)
        {
            if (xmlDoc.FirstChild != null && xmlDoc.FirstChild.HasChildNodes)
            {
                XmlNode anyTileNode = xmlDoc.ChildNodes[0];
                level.setGround(loadGroundFromXmlDoc(anyTileNode));
            }
        }

        public static Ground loadGroundFromXmlDoc(XmlNode groundXmlNode)
        {
            int width = 0;
            // A width or height that fails to parse becomes 0, which gives an empty ground with no
            // tiles read.
            int.TryParse(groundXmlNode.FirstChild.Attributes.GetNamedItem("width").Value, out width);
            int height = 0;
            int.TryParse(groundXmlNode.FirstChild.Attributes.GetNamedItem("height").Value, out height);

            Ground g = new Ground(width, height);
            int floorTile = -1;
            int flootHeight = -1;

            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    // Tiles are stored row by row: tile (i, j) is child i + j * width, so with
                    // width 3 the tile at (1, 2) is child 7.
                    XmlNode tile = groundXmlNode.FirstChild.ChildNodes[i + (j * width)];
                    int.TryParse(tile.Attributes.GetNamedItem("floorTile").Value, out floorTile);
                    int.TryParse(tile.Attributes.GetNamedItem("height").Value, out flootHeight);
                    g.setGroundTile(i, j, floorTile, flootHeight);
                }
            }

            return g;
        }
    }
}
