namespace TBMNT
{
    /// <summary>
    /// Kinds of floor tile, as set with Tile.setType.
    /// </summary>
    public class TileTypes
    {
        public const int normal = 0;
    }
}
