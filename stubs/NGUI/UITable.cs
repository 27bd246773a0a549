// Stand-in for NGUI's UITable: stacks the active children of its transform in one column, as the
// grid stand-in lays them out (cells of a fixed size; nothing is measured).
public class UITable : UIGrid
{
}
