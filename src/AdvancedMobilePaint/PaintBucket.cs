/*
 * Defines option sets for drawing modes, brush properties and vector brush shapes in the paint
 * code.
 */
namespace AdvancedMobilePaint
{
    public enum DrawMode
    {
        Default,
        CustomBrush,
        FloodFill,
        Pattern,
        Stamp,
    }
    public enum BrushProperties
    {
        Clear, Default, Simple, Pattern
    }
    public enum VectorBrush
    {
        Circle, Rectangular
    }
}
