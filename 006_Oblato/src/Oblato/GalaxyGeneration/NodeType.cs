/*
 * Two unnumbered values that distinguish an inner node from a leaf.
 */
using Microsoft.DirectX;

namespace Oblato.GalaxyGeneration
{
    internal enum NodeType
    {
        node,
        leaf
    }
}
