namespace Microsoft.VisualStudio.VFProject {
    /// <summary>
    /// Earlier versions of the project system's interfaces, which the current ones extend. No
    /// member of them is called, so they are declared empty.
    /// </summary>
    public interface VFProject_V7 {
    } // VFProject_V7

    public interface VFFile_V7 {
    } // VFFile_V7

    public interface VFFilter_V7 {
    } // VFFilter_V7

    public interface VFFortranCompilerTool_V7 {
    } // VFFortranCompilerTool_V7

    public interface VFLinkerTool_2002 {
    } // VFLinkerTool_2002

} // Microsoft.VisualStudio.VFProject
