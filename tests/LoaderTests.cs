/*
 * The tests build small XML documents and check that Loader puts each tile's type and height in
 * its grid cell and keeps the level's ground when the document has none. They also check that a
 * Ground with an empty grid grows when a tile is set.
 */
using System.Text;
using System.Xml;
using Xunit;

namespace TBMNT.Tests
{
    /// <summary>
    /// Loader reading a level's ground from an XML document.
    /// </summary>
    public class LoaderTests
    {
        [Fact]
        public void aLoadedLevelHasEveryTileWhereTheDocumentPutsIt()
        {
            StringBuilder tiles = new StringBuilder();
            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Tiles are written with j as the outer loop, so x varies fastest. The values
                    // 10i+j and i+3j differ for every cell: for example, i=2 and j=1 gives type 21
                    // and height 5.
                    tiles.Append("<tile floorTile=\"" + (10 * i + j) + "\" height=\"" + (i + 3 * j) + "\"/>");
                }
            }

            Ground ground = Loader.loadLevelFromXmlDocument(document("<level><ground width=\"3\" height=\"2\">" + tiles + "</ground></level>")).getGround();

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // The floorTile attribute is read back as the tile's type.
                    Assert.Equal(10 * i + j, ground.getGroundTile(i, j).getType());
                    Assert.Equal(i + 3 * j, ground.getGroundTile(i, j).getHeight());
                }
            }
        }

        [Fact]
        public void aDocumentWithoutGroundLeavesTheLevelsGround()
        {
            Level level = new Level();
            Ground ground = new Ground(2, 2);
            level.setGround(ground);

            // The document has no ground element, so the same Ground instance is expected to
            // remain.
            Loader.setCurrentLevelFromXmlDocument(level, document("<level/>"));

            Assert.Same(ground, level.getGround());
        }

        [Fact]
        public void aGroundWithNoGridGrowsToHoldTheFirstTileSet()
        {
            // The grid starts at 0 by 0, so setting cell (2,1) must grow it before the tile can be
            // read back.
            Ground ground = new Ground(0, 0, null);

            ground.setGroundTile(2, 1, 5, 3);

            Assert.Equal(5, ground.getGroundTile(2, 1).getType());
            Assert.Equal(3, ground.getGroundTile(2, 1).getHeight());
        }

        private static XmlDocument document(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }
    }
}
