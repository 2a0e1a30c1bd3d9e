using System;
using System.Runtime.InteropServices;

namespace QuadEngine
{
    #region QuadEngine types

    /// <summary>
    ///  IQuadFont Interface
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("A47417BA-27C2-4DE0-97A9-CAE546FABFBA")]
    public interface IQuadFont
    {
        /// <summary>
        /// Members must stay in the native interface's vtable order. Adding, removing or reordering
        /// them makes calls land on the wrong slot.
        /// </summary>
        [PreserveSig]
        Boolean GetIsLoaded();
        /// <summary>
        /// With PreserveSig the native return value is the result. Members without it are treated
        /// as returning an HRESULT, and a failing HRESULT is raised as a COMException.
        /// </summary>
        [PreserveSig]
        float GetKerning();

        /// <summary>
        ///  Procedure: TQuadFont.LoadFromFile
        /// </summary>
        /// <param name="ATextureFilename">
        ///  const String
        /// </param>
        /// <param name="AUVFilename">
        ///  const String
        /// </param>
        void LoadFromFile(String ATextureFilename, String AUVFilename);

        /// <summary>
        ///  Procedure: TQuadFont.SetSmartColor
        /// </summary>
        /// <param name="AColorChar">
        ///  const Char
        /// </param>
        /// <param name="AColor">
        ///  const Cardinal
        /// </param>
        void SetSmartColor(String AColorChar, uint AColor /* UInt32 == SizeOf(Cardinal) */);

        /// <summary>
        ///  Procedure: TQuadFont.SetDistanceFieldParams
        /// </summary>
        /// <param name="ADistanceFieldParam">
        ///  const TDistanceFieldParams
        /// </param>
        void SetDistanceFieldParams(ref TDistanceFieldParams ADistanceFieldParam);

        /// <summary>
        ///  Procedure: TQuadFont.SetIsSmartColoring
        /// </summary>
        /// <param name="Value">
        ///  const Boolean
        /// </param>
        void SetIsSmartColoring(Boolean Value);

        /// <summary>
        ///  Procedure: TQuadFont.SetKerning
        /// </summary>
        /// <param name="AValue">
        ///  const Single
        /// </param>
        void SetKerning(float AValue);

        /// <summary>
        ///  Function: TQuadFont.TextHeight
        /// </summary>
        /// <param name="AText">
        ///  const String
        /// </param>
        /// <param name="AScale">
        ///  const Single
        /// </param>
        [PreserveSig]
        float TextHeight(String AText, float AScale = 1.0F);

        /// <summary>
        ///  Function: TQuadFont.TextWidth
        /// </summary>
        /// <param name="AText">
        ///  const String
        /// </param>
        /// <param name="AScale">
        ///  const Single
        /// </param>
        [PreserveSig]
        float TextWidth(String AText, float AScale = 1.0F);

        /// <summary>
        ///  Procedure: TQuadFont.TextOut
        /// </summary>
        /// <param name="Position">
        ///  const TVec2f
        /// </param>
        /// <param name="AScale">
        ///  const Single
        /// </param>
        /// <param name="AText">
        ///  const String
        /// </param>
        /// <param name="AColor">
        ///  const Cardinal
        /// </param>
        /// <param name="AAlign">
        ///  const TqfAlign
        /// </param>
        void TextOut(ref Vec2f Position, float AScale, String AText, uint AColor = 0xFFFFFFFF, TqfAlign AAlign = TqfAlign.qfaLeft);
    }

    /// <summary>
    ///  IQuadShader Interface
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7B7F4B1C-7F05-4BC2-8C11-A99696946073")]
    public interface IQuadShader
    {
        /// <summary>
        /// AVariable is passed as a plain address, with no marshalling or pinning of what it points
        /// to.
        /// </summary>
        void BindVariableToVS(byte ARegister, System.UIntPtr AVariable, byte ASize);
        void BindVariableToPS(byte ARegister, System.UIntPtr AVariable, byte ASize);
        /// <summary>
        /// The shader comes back as a raw pointer through the out parameter. The marshaller does
        /// not manage its reference count.
        /// </summary>
        [PreserveSig]
        // function GetVertexShader(): IqdxVertexShader;
        IntPtr GetVertexShader(out IntPtr/*IQuadVertexShader*/ Shader);
        [PreserveSig]
        // function GetPixelShader(): IqdxPixelShader;
        IntPtr GetPixelShader(out IntPtr/*IQuadPixelShader*/ Shader);
        void LoadVertexShader(string AVertexShaderFilename);
        void LoadPixelShader(string APixelShaderFilename);
        void LoadComplexShader(string AVertexShaderFilename, string APixelShaderFilename);
        void SetShaderState(Boolean AIsEnabled);
    }
    #endregion
}
