using VRageMath;

namespace PaintJob.App.Scheme {
    // One block as the scheme engine sees it, filled by the grid sampler into a reused pool.
    public struct BlockSample {
        public Vector3I Min;        // first and last grid cell the block spans (inclusive)
        public Vector3I Max;
        public Vector3 Pos;         // evaluation point handed to masks and fields
        public int PanelId;         // the panel the block belongs to, or -1
        public byte ExposedFaces;   // FaceBits of the faces open to space
        public int Depth;           // layers below the surface; 0 on the hull
        public BlockKind Kind;
    }
}
