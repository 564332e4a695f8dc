// Stand-in for the graph ActiveX control (AxGRPVGLDRLib.AxGrpVGLdr): its per-channel properties
// (generated: one accessor per channel over the arrays in AxGrpVGLdr.cs).
using System.Drawing;

namespace AxGRPVGLDRLib
{
    public partial class AxGrpVGLdr
    {
        public float AchY1Amplitude { get { return aAmplitude[0]; } set { aAmplitude[0] = value; } }
        public int AchY1Bias { get { return aBias[0]; } set { aBias[0] = value; } }
        public float AchY1ScaleValue { get { return aScale[0]; } set { aScale[0] = value; } }
        public int AchY1Line { get { return aLine[0]; } set { aLine[0] = value; } }
        public int AchY1LnBor { get { return aLnBor[0]; } set { aLnBor[0] = value; } }
        public Color AchY1LnCl { get { return aLnCl[0]; } set { aLnCl[0] = value; } }
        public string AchY1LnName { get { return aLnName[0]; } set { aLnName[0] = value; } }
        public string AchY1WaveName { get { return aWaveName[0]; } set { aWaveName[0] = value; } }
        public string AchY1UnitText { get { return aUnitText[0]; } set { aUnitText[0] = value; } }
        public bool AchY1Show { get { return aShow[0]; } set { aShow[0] = value; } }
        public bool AchY1TrgEnable { get { return aTrgEnable[0]; } set { aTrgEnable[0] = value; } }
        public int AchY1WaveType { get { return aWaveType[0]; } set { aWaveType[0] = value; } }
        public int AchX1Shift { get { return aXShift[0]; } set { aXShift[0] = value; } }
        public bool ACh1Enable { get { return aEnable[0]; } set { aEnable[0] = value; } }
        public int ACh1TraceMemType { get { return aMemType[0]; } set { aMemType[0] = value; } }
        public int TraceMemCh1 { get { return aMem[0]; } set { aMem[0] = value; } }
        public int Y1ConvDivi { get { return aConvDivi[0]; } set { aConvDivi[0] = value; } }
        public int Y1ConvMult { get { return aConvMult[0]; } set { aConvMult[0] = value; } }
        public float YkY1CsYDat { get { return CursorValue(0, CursolXdat); } }
        public float YkY1CsYDatB { get { return CursorValue(0, CursolXdatB); } }
        public float Ch1DataMax { get { return DataMax(0); } }
        public float Ch1DataMin { get { return DataMin(0); } }
        public float AchY2Amplitude { get { return aAmplitude[1]; } set { aAmplitude[1] = value; } }
        public int AchY2Bias { get { return aBias[1]; } set { aBias[1] = value; } }
        public float AchY2ScaleValue { get { return aScale[1]; } set { aScale[1] = value; } }
        public int AchY2Line { get { return aLine[1]; } set { aLine[1] = value; } }
        public int AchY2LnBor { get { return aLnBor[1]; } set { aLnBor[1] = value; } }
        public Color AchY2LnCl { get { return aLnCl[1]; } set { aLnCl[1] = value; } }
        public string AchY2LnName { get { return aLnName[1]; } set { aLnName[1] = value; } }
        public string AchY2WaveName { get { return aWaveName[1]; } set { aWaveName[1] = value; } }
        public string AchY2UnitText { get { return aUnitText[1]; } set { aUnitText[1] = value; } }
        public bool AchY2Show { get { return aShow[1]; } set { aShow[1] = value; } }
        public bool AchY2TrgEnable { get { return aTrgEnable[1]; } set { aTrgEnable[1] = value; } }
        public int AchY2WaveType { get { return aWaveType[1]; } set { aWaveType[1] = value; } }
        public int AchX2Shift { get { return aXShift[1]; } set { aXShift[1] = value; } }
        public bool ACh2Enable { get { return aEnable[1]; } set { aEnable[1] = value; } }
        public int ACh2TraceMemType { get { return aMemType[1]; } set { aMemType[1] = value; } }
        public int TraceMemCh2 { get { return aMem[1]; } set { aMem[1] = value; } }
        public int Y2ConvDivi { get { return aConvDivi[1]; } set { aConvDivi[1] = value; } }
        public int Y2ConvMult { get { return aConvMult[1]; } set { aConvMult[1] = value; } }
        public float YkY2CsYDat { get { return CursorValue(1, CursolXdat); } }
        public float YkY2CsYDatB { get { return CursorValue(1, CursolXdatB); } }
        public float Ch2DataMax { get { return DataMax(1); } }
        public float Ch2DataMin { get { return DataMin(1); } }
        public float AchY3Amplitude { get { return aAmplitude[2]; } set { aAmplitude[2] = value; } }
        public int AchY3Bias { get { return aBias[2]; } set { aBias[2] = value; } }
        public float AchY3ScaleValue { get { return aScale[2]; } set { aScale[2] = value; } }
        public int AchY3Line { get { return aLine[2]; } set { aLine[2] = value; } }
        public int AchY3LnBor { get { return aLnBor[2]; } set { aLnBor[2] = value; } }
        public Color AchY3LnCl { get { return aLnCl[2]; } set { aLnCl[2] = value; } }
        public string AchY3LnName { get { return aLnName[2]; } set { aLnName[2] = value; } }
        public string AchY3WaveName { get { return aWaveName[2]; } set { aWaveName[2] = value; } }
        public string AchY3UnitText { get { return aUnitText[2]; } set { aUnitText[2] = value; } }
        public bool AchY3Show { get { return aShow[2]; } set { aShow[2] = value; } }
        public bool AchY3TrgEnable { get { return aTrgEnable[2]; } set { aTrgEnable[2] = value; } }
        public int AchY3WaveType { get { return aWaveType[2]; } set { aWaveType[2] = value; } }
        public int AchX3Shift { get { return aXShift[2]; } set { aXShift[2] = value; } }
        public bool ACh3Enable { get { return aEnable[2]; } set { aEnable[2] = value; } }
        public int ACh3TraceMemType { get { return aMemType[2]; } set { aMemType[2] = value; } }
        public int TraceMemCh3 { get { return aMem[2]; } set { aMem[2] = value; } }
        public int Y3ConvDivi { get { return aConvDivi[2]; } set { aConvDivi[2] = value; } }
        public int Y3ConvMult { get { return aConvMult[2]; } set { aConvMult[2] = value; } }
        public float YkY3CsYDat { get { return CursorValue(2, CursolXdat); } }
        public float YkY3CsYDatB { get { return CursorValue(2, CursolXdatB); } }
        public float Ch3DataMax { get { return DataMax(2); } }
        public float Ch3DataMin { get { return DataMin(2); } }
        public float AchY4Amplitude { get { return aAmplitude[3]; } set { aAmplitude[3] = value; } }
        public int AchY4Bias { get { return aBias[3]; } set { aBias[3] = value; } }
        public float AchY4ScaleValue { get { return aScale[3]; } set { aScale[3] = value; } }
        public int AchY4Line { get { return aLine[3]; } set { aLine[3] = value; } }
        public int AchY4LnBor { get { return aLnBor[3]; } set { aLnBor[3] = value; } }
        public Color AchY4LnCl { get { return aLnCl[3]; } set { aLnCl[3] = value; } }
        public string AchY4LnName { get { return aLnName[3]; } set { aLnName[3] = value; } }
        public string AchY4WaveName { get { return aWaveName[3]; } set { aWaveName[3] = value; } }
        public string AchY4UnitText { get { return aUnitText[3]; } set { aUnitText[3] = value; } }
        public bool AchY4Show { get { return aShow[3]; } set { aShow[3] = value; } }
        public bool AchY4TrgEnable { get { return aTrgEnable[3]; } set { aTrgEnable[3] = value; } }
        public int AchY4WaveType { get { return aWaveType[3]; } set { aWaveType[3] = value; } }
        public int AchX4Shift { get { return aXShift[3]; } set { aXShift[3] = value; } }
        public bool ACh4Enable { get { return aEnable[3]; } set { aEnable[3] = value; } }
        public int ACh4TraceMemType { get { return aMemType[3]; } set { aMemType[3] = value; } }
        public int TraceMemCh4 { get { return aMem[3]; } set { aMem[3] = value; } }
        public int Y4ConvDivi { get { return aConvDivi[3]; } set { aConvDivi[3] = value; } }
        public int Y4ConvMult { get { return aConvMult[3]; } set { aConvMult[3] = value; } }
        public float YkY4CsYDat { get { return CursorValue(3, CursolXdat); } }
        public float YkY4CsYDatB { get { return CursorValue(3, CursolXdatB); } }
        public float Ch4DataMax { get { return DataMax(3); } }
        public float Ch4DataMin { get { return DataMin(3); } }
        public float AchY5Amplitude { get { return aAmplitude[4]; } set { aAmplitude[4] = value; } }
        public int AchY5Bias { get { return aBias[4]; } set { aBias[4] = value; } }
        public float AchY5ScaleValue { get { return aScale[4]; } set { aScale[4] = value; } }
        public int AchY5Line { get { return aLine[4]; } set { aLine[4] = value; } }
        public int AchY5LnBor { get { return aLnBor[4]; } set { aLnBor[4] = value; } }
        public Color AchY5LnCl { get { return aLnCl[4]; } set { aLnCl[4] = value; } }
        public string AchY5LnName { get { return aLnName[4]; } set { aLnName[4] = value; } }
        public string AchY5WaveName { get { return aWaveName[4]; } set { aWaveName[4] = value; } }
        public string AchY5UnitText { get { return aUnitText[4]; } set { aUnitText[4] = value; } }
        public bool AchY5Show { get { return aShow[4]; } set { aShow[4] = value; } }
        public bool AchY5TrgEnable { get { return aTrgEnable[4]; } set { aTrgEnable[4] = value; } }
        public int AchY5WaveType { get { return aWaveType[4]; } set { aWaveType[4] = value; } }
        public int AchX5Shift { get { return aXShift[4]; } set { aXShift[4] = value; } }
        public bool ACh5Enable { get { return aEnable[4]; } set { aEnable[4] = value; } }
        public int ACh5TraceMemType { get { return aMemType[4]; } set { aMemType[4] = value; } }
        public int TraceMemCh5 { get { return aMem[4]; } set { aMem[4] = value; } }
        public int Y5ConvDivi { get { return aConvDivi[4]; } set { aConvDivi[4] = value; } }
        public int Y5ConvMult { get { return aConvMult[4]; } set { aConvMult[4] = value; } }
        public float YkY5CsYDat { get { return CursorValue(4, CursolXdat); } }
        public float YkY5CsYDatB { get { return CursorValue(4, CursolXdatB); } }
        public float Ch5DataMax { get { return DataMax(4); } }
        public float Ch5DataMin { get { return DataMin(4); } }
        public float AchY6Amplitude { get { return aAmplitude[5]; } set { aAmplitude[5] = value; } }
        public int AchY6Bias { get { return aBias[5]; } set { aBias[5] = value; } }
        public float AchY6ScaleValue { get { return aScale[5]; } set { aScale[5] = value; } }
        public int AchY6Line { get { return aLine[5]; } set { aLine[5] = value; } }
        public int AchY6LnBor { get { return aLnBor[5]; } set { aLnBor[5] = value; } }
        public Color AchY6LnCl { get { return aLnCl[5]; } set { aLnCl[5] = value; } }
        public string AchY6LnName { get { return aLnName[5]; } set { aLnName[5] = value; } }
        public string AchY6WaveName { get { return aWaveName[5]; } set { aWaveName[5] = value; } }
        public string AchY6UnitText { get { return aUnitText[5]; } set { aUnitText[5] = value; } }
        public bool AchY6Show { get { return aShow[5]; } set { aShow[5] = value; } }
        public bool AchY6TrgEnable { get { return aTrgEnable[5]; } set { aTrgEnable[5] = value; } }
        public int AchY6WaveType { get { return aWaveType[5]; } set { aWaveType[5] = value; } }
        public int AchX6Shift { get { return aXShift[5]; } set { aXShift[5] = value; } }
        public bool ACh6Enable { get { return aEnable[5]; } set { aEnable[5] = value; } }
        public int ACh6TraceMemType { get { return aMemType[5]; } set { aMemType[5] = value; } }
        public int TraceMemCh6 { get { return aMem[5]; } set { aMem[5] = value; } }
        public int Y6ConvDivi { get { return aConvDivi[5]; } set { aConvDivi[5] = value; } }
        public int Y6ConvMult { get { return aConvMult[5]; } set { aConvMult[5] = value; } }
        public float YkY6CsYDat { get { return CursorValue(5, CursolXdat); } }
        public float YkY6CsYDatB { get { return CursorValue(5, CursolXdatB); } }
        public float Ch6DataMax { get { return DataMax(5); } }
        public float Ch6DataMin { get { return DataMin(5); } }
        public float AchY7Amplitude { get { return aAmplitude[6]; } set { aAmplitude[6] = value; } }
        public int AchY7Bias { get { return aBias[6]; } set { aBias[6] = value; } }
        public float AchY7ScaleValue { get { return aScale[6]; } set { aScale[6] = value; } }
        public int AchY7Line { get { return aLine[6]; } set { aLine[6] = value; } }
        public int AchY7LnBor { get { return aLnBor[6]; } set { aLnBor[6] = value; } }
        public Color AchY7LnCl { get { return aLnCl[6]; } set { aLnCl[6] = value; } }
        public string AchY7LnName { get { return aLnName[6]; } set { aLnName[6] = value; } }
        public string AchY7WaveName { get { return aWaveName[6]; } set { aWaveName[6] = value; } }
        public string AchY7UnitText { get { return aUnitText[6]; } set { aUnitText[6] = value; } }
        public bool AchY7Show { get { return aShow[6]; } set { aShow[6] = value; } }
        public bool AchY7TrgEnable { get { return aTrgEnable[6]; } set { aTrgEnable[6] = value; } }
        public int AchY7WaveType { get { return aWaveType[6]; } set { aWaveType[6] = value; } }
        public int AchX7Shift { get { return aXShift[6]; } set { aXShift[6] = value; } }
        public bool ACh7Enable { get { return aEnable[6]; } set { aEnable[6] = value; } }
        public int ACh7TraceMemType { get { return aMemType[6]; } set { aMemType[6] = value; } }
        public int TraceMemCh7 { get { return aMem[6]; } set { aMem[6] = value; } }
        public int Y7ConvDivi { get { return aConvDivi[6]; } set { aConvDivi[6] = value; } }
        public int Y7ConvMult { get { return aConvMult[6]; } set { aConvMult[6] = value; } }
        public float YkY7CsYDat { get { return CursorValue(6, CursolXdat); } }
        public float YkY7CsYDatB { get { return CursorValue(6, CursolXdatB); } }
        public float Ch7DataMax { get { return DataMax(6); } }
        public float Ch7DataMin { get { return DataMin(6); } }
        public float AchY8Amplitude { get { return aAmplitude[7]; } set { aAmplitude[7] = value; } }
        public int AchY8Bias { get { return aBias[7]; } set { aBias[7] = value; } }
        public float AchY8ScaleValue { get { return aScale[7]; } set { aScale[7] = value; } }
        public int AchY8Line { get { return aLine[7]; } set { aLine[7] = value; } }
        public int AchY8LnBor { get { return aLnBor[7]; } set { aLnBor[7] = value; } }
        public Color AchY8LnCl { get { return aLnCl[7]; } set { aLnCl[7] = value; } }
        public string AchY8LnName { get { return aLnName[7]; } set { aLnName[7] = value; } }
        public string AchY8WaveName { get { return aWaveName[7]; } set { aWaveName[7] = value; } }
        public string AchY8UnitText { get { return aUnitText[7]; } set { aUnitText[7] = value; } }
        public bool AchY8Show { get { return aShow[7]; } set { aShow[7] = value; } }
        public bool AchY8TrgEnable { get { return aTrgEnable[7]; } set { aTrgEnable[7] = value; } }
        public int AchY8WaveType { get { return aWaveType[7]; } set { aWaveType[7] = value; } }
        public int AchX8Shift { get { return aXShift[7]; } set { aXShift[7] = value; } }
        public bool ACh8Enable { get { return aEnable[7]; } set { aEnable[7] = value; } }
        public int ACh8TraceMemType { get { return aMemType[7]; } set { aMemType[7] = value; } }
        public int TraceMemCh8 { get { return aMem[7]; } set { aMem[7] = value; } }
        public int Y8ConvDivi { get { return aConvDivi[7]; } set { aConvDivi[7] = value; } }
        public int Y8ConvMult { get { return aConvMult[7]; } set { aConvMult[7] = value; } }
        public float YkY8CsYDat { get { return CursorValue(7, CursolXdat); } }
        public float YkY8CsYDatB { get { return CursorValue(7, CursolXdatB); } }
        public float Ch8DataMax { get { return DataMax(7); } }
        public float Ch8DataMin { get { return DataMin(7); } }
        public float DchY1Amplitude { get { return dAmplitude[0]; } set { dAmplitude[0] = value; } }
        public int DchY1Bias { get { return dBias[0]; } set { dBias[0] = value; } }
        public float DchY1ScaleValue { get { return dScale[0]; } set { dScale[0] = value; } }
        public int DchY1Line { get { return dLine[0]; } set { dLine[0] = value; } }
        public int DchY1LnBor { get { return dLnBor[0]; } set { dLnBor[0] = value; } }
        public Color DchY1LnCl { get { return dLnCl[0]; } set { dLnCl[0] = value; } }
        public string DchY1LnName { get { return dLnName[0]; } set { dLnName[0] = value; } }
        public string DchY1WaveName { get { return dWaveName[0]; } set { dWaveName[0] = value; } }
        public string DchY1UnitText { get { return dUnitText[0]; } set { dUnitText[0] = value; } }
        public bool DchY1Show { get { return dShow[0]; } set { dShow[0] = value; } }
        public bool DchY1TrgEnable { get { return dTrgEnable[0]; } set { dTrgEnable[0] = value; } }
        public int DchY1WaveType { get { return dWaveType[0]; } set { dWaveType[0] = value; } }
        public int DchX1Shift { get { return dXShift[0]; } set { dXShift[0] = value; } }
        public bool DCh1Enable { get { return dEnable[0]; } set { dEnable[0] = value; } }
        public int TraceMemDg1 { get { return dMem[0]; } set { dMem[0] = value; } }
        public int TraceMemGrg1 { get { return dGrg[0]; } set { dGrg[0] = value; } }
        public float DchY2Amplitude { get { return dAmplitude[1]; } set { dAmplitude[1] = value; } }
        public int DchY2Bias { get { return dBias[1]; } set { dBias[1] = value; } }
        public float DchY2ScaleValue { get { return dScale[1]; } set { dScale[1] = value; } }
        public int DchY2Line { get { return dLine[1]; } set { dLine[1] = value; } }
        public int DchY2LnBor { get { return dLnBor[1]; } set { dLnBor[1] = value; } }
        public Color DchY2LnCl { get { return dLnCl[1]; } set { dLnCl[1] = value; } }
        public string DchY2LnName { get { return dLnName[1]; } set { dLnName[1] = value; } }
        public string DchY2WaveName { get { return dWaveName[1]; } set { dWaveName[1] = value; } }
        public string DchY2UnitText { get { return dUnitText[1]; } set { dUnitText[1] = value; } }
        public bool DchY2Show { get { return dShow[1]; } set { dShow[1] = value; } }
        public bool DchY2TrgEnable { get { return dTrgEnable[1]; } set { dTrgEnable[1] = value; } }
        public int DchY2WaveType { get { return dWaveType[1]; } set { dWaveType[1] = value; } }
        public int DchX2Shift { get { return dXShift[1]; } set { dXShift[1] = value; } }
        public bool DCh2Enable { get { return dEnable[1]; } set { dEnable[1] = value; } }
        public int TraceMemDg2 { get { return dMem[1]; } set { dMem[1] = value; } }
        public int TraceMemGrg2 { get { return dGrg[1]; } set { dGrg[1] = value; } }
        public float DchY3Amplitude { get { return dAmplitude[2]; } set { dAmplitude[2] = value; } }
        public int DchY3Bias { get { return dBias[2]; } set { dBias[2] = value; } }
        public float DchY3ScaleValue { get { return dScale[2]; } set { dScale[2] = value; } }
        public int DchY3Line { get { return dLine[2]; } set { dLine[2] = value; } }
        public int DchY3LnBor { get { return dLnBor[2]; } set { dLnBor[2] = value; } }
        public Color DchY3LnCl { get { return dLnCl[2]; } set { dLnCl[2] = value; } }
        public string DchY3LnName { get { return dLnName[2]; } set { dLnName[2] = value; } }
        public string DchY3WaveName { get { return dWaveName[2]; } set { dWaveName[2] = value; } }
        public string DchY3UnitText { get { return dUnitText[2]; } set { dUnitText[2] = value; } }
        public bool DchY3Show { get { return dShow[2]; } set { dShow[2] = value; } }
        public bool DchY3TrgEnable { get { return dTrgEnable[2]; } set { dTrgEnable[2] = value; } }
        public int DchY3WaveType { get { return dWaveType[2]; } set { dWaveType[2] = value; } }
        public int DchX3Shift { get { return dXShift[2]; } set { dXShift[2] = value; } }
        public bool DCh3Enable { get { return dEnable[2]; } set { dEnable[2] = value; } }
        public int TraceMemDg3 { get { return dMem[2]; } set { dMem[2] = value; } }
        public int TraceMemGrg3 { get { return dGrg[2]; } set { dGrg[2] = value; } }
        public float DchY4Amplitude { get { return dAmplitude[3]; } set { dAmplitude[3] = value; } }
        public int DchY4Bias { get { return dBias[3]; } set { dBias[3] = value; } }
        public float DchY4ScaleValue { get { return dScale[3]; } set { dScale[3] = value; } }
        public int DchY4Line { get { return dLine[3]; } set { dLine[3] = value; } }
        public int DchY4LnBor { get { return dLnBor[3]; } set { dLnBor[3] = value; } }
        public Color DchY4LnCl { get { return dLnCl[3]; } set { dLnCl[3] = value; } }
        public string DchY4LnName { get { return dLnName[3]; } set { dLnName[3] = value; } }
        public string DchY4WaveName { get { return dWaveName[3]; } set { dWaveName[3] = value; } }
        public string DchY4UnitText { get { return dUnitText[3]; } set { dUnitText[3] = value; } }
        public bool DchY4Show { get { return dShow[3]; } set { dShow[3] = value; } }
        public bool DchY4TrgEnable { get { return dTrgEnable[3]; } set { dTrgEnable[3] = value; } }
        public int DchY4WaveType { get { return dWaveType[3]; } set { dWaveType[3] = value; } }
        public int DchX4Shift { get { return dXShift[3]; } set { dXShift[3] = value; } }
        public bool DCh4Enable { get { return dEnable[3]; } set { dEnable[3] = value; } }
        public int TraceMemDg4 { get { return dMem[3]; } set { dMem[3] = value; } }
        public int TraceMemGrg4 { get { return dGrg[3]; } set { dGrg[3] = value; } }
        public float DchY5Amplitude { get { return dAmplitude[4]; } set { dAmplitude[4] = value; } }
        public int DchY5Bias { get { return dBias[4]; } set { dBias[4] = value; } }
        public float DchY5ScaleValue { get { return dScale[4]; } set { dScale[4] = value; } }
        public int DchY5Line { get { return dLine[4]; } set { dLine[4] = value; } }
        public int DchY5LnBor { get { return dLnBor[4]; } set { dLnBor[4] = value; } }
        public Color DchY5LnCl { get { return dLnCl[4]; } set { dLnCl[4] = value; } }
        public string DchY5LnName { get { return dLnName[4]; } set { dLnName[4] = value; } }
        public string DchY5WaveName { get { return dWaveName[4]; } set { dWaveName[4] = value; } }
        public string DchY5UnitText { get { return dUnitText[4]; } set { dUnitText[4] = value; } }
        public bool DchY5Show { get { return dShow[4]; } set { dShow[4] = value; } }
        public bool DchY5TrgEnable { get { return dTrgEnable[4]; } set { dTrgEnable[4] = value; } }
        public int DchY5WaveType { get { return dWaveType[4]; } set { dWaveType[4] = value; } }
        public int DchX5Shift { get { return dXShift[4]; } set { dXShift[4] = value; } }
        public bool DCh5Enable { get { return dEnable[4]; } set { dEnable[4] = value; } }
        public int TraceMemDg5 { get { return dMem[4]; } set { dMem[4] = value; } }
        public int TraceMemGrg5 { get { return dGrg[4]; } set { dGrg[4] = value; } }
        public float DchY6Amplitude { get { return dAmplitude[5]; } set { dAmplitude[5] = value; } }
        public int DchY6Bias { get { return dBias[5]; } set { dBias[5] = value; } }
        public float DchY6ScaleValue { get { return dScale[5]; } set { dScale[5] = value; } }
        public int DchY6Line { get { return dLine[5]; } set { dLine[5] = value; } }
        public int DchY6LnBor { get { return dLnBor[5]; } set { dLnBor[5] = value; } }
        public Color DchY6LnCl { get { return dLnCl[5]; } set { dLnCl[5] = value; } }
        public string DchY6LnName { get { return dLnName[5]; } set { dLnName[5] = value; } }
        public string DchY6WaveName { get { return dWaveName[5]; } set { dWaveName[5] = value; } }
        public string DchY6UnitText { get { return dUnitText[5]; } set { dUnitText[5] = value; } }
        public bool DchY6Show { get { return dShow[5]; } set { dShow[5] = value; } }
        public bool DchY6TrgEnable { get { return dTrgEnable[5]; } set { dTrgEnable[5] = value; } }
        public int DchY6WaveType { get { return dWaveType[5]; } set { dWaveType[5] = value; } }
        public int DchX6Shift { get { return dXShift[5]; } set { dXShift[5] = value; } }
        public bool DCh6Enable { get { return dEnable[5]; } set { dEnable[5] = value; } }
        public int TraceMemDg6 { get { return dMem[5]; } set { dMem[5] = value; } }
        public int TraceMemGrg6 { get { return dGrg[5]; } set { dGrg[5] = value; } }
        public float DchY7Amplitude { get { return dAmplitude[6]; } set { dAmplitude[6] = value; } }
        public int DchY7Bias { get { return dBias[6]; } set { dBias[6] = value; } }
        public float DchY7ScaleValue { get { return dScale[6]; } set { dScale[6] = value; } }
        public int DchY7Line { get { return dLine[6]; } set { dLine[6] = value; } }
        public int DchY7LnBor { get { return dLnBor[6]; } set { dLnBor[6] = value; } }
        public Color DchY7LnCl { get { return dLnCl[6]; } set { dLnCl[6] = value; } }
        public string DchY7LnName { get { return dLnName[6]; } set { dLnName[6] = value; } }
        public string DchY7WaveName { get { return dWaveName[6]; } set { dWaveName[6] = value; } }
        public string DchY7UnitText { get { return dUnitText[6]; } set { dUnitText[6] = value; } }
        public bool DchY7Show { get { return dShow[6]; } set { dShow[6] = value; } }
        public bool DchY7TrgEnable { get { return dTrgEnable[6]; } set { dTrgEnable[6] = value; } }
        public int DchY7WaveType { get { return dWaveType[6]; } set { dWaveType[6] = value; } }
        public int DchX7Shift { get { return dXShift[6]; } set { dXShift[6] = value; } }
        public bool DCh7Enable { get { return dEnable[6]; } set { dEnable[6] = value; } }
        public int TraceMemDg7 { get { return dMem[6]; } set { dMem[6] = value; } }
        public int TraceMemGrg7 { get { return dGrg[6]; } set { dGrg[6] = value; } }
        public float DchY8Amplitude { get { return dAmplitude[7]; } set { dAmplitude[7] = value; } }
        public int DchY8Bias { get { return dBias[7]; } set { dBias[7] = value; } }
        public float DchY8ScaleValue { get { return dScale[7]; } set { dScale[7] = value; } }
        public int DchY8Line { get { return dLine[7]; } set { dLine[7] = value; } }
        public int DchY8LnBor { get { return dLnBor[7]; } set { dLnBor[7] = value; } }
        public Color DchY8LnCl { get { return dLnCl[7]; } set { dLnCl[7] = value; } }
        public string DchY8LnName { get { return dLnName[7]; } set { dLnName[7] = value; } }
        public string DchY8WaveName { get { return dWaveName[7]; } set { dWaveName[7] = value; } }
        public string DchY8UnitText { get { return dUnitText[7]; } set { dUnitText[7] = value; } }
        public bool DchY8Show { get { return dShow[7]; } set { dShow[7] = value; } }
        public bool DchY8TrgEnable { get { return dTrgEnable[7]; } set { dTrgEnable[7] = value; } }
        public int DchY8WaveType { get { return dWaveType[7]; } set { dWaveType[7] = value; } }
        public int DchX8Shift { get { return dXShift[7]; } set { dXShift[7] = value; } }
        public bool DCh8Enable { get { return dEnable[7]; } set { dEnable[7] = value; } }
        public int TraceMemDg8 { get { return dMem[7]; } set { dMem[7] = value; } }
        public int TraceMemGrg8 { get { return dGrg[7]; } set { dGrg[7] = value; } }
        public float DchY9Amplitude { get { return dAmplitude[8]; } set { dAmplitude[8] = value; } }
        public int DchY9Bias { get { return dBias[8]; } set { dBias[8] = value; } }
        public float DchY9ScaleValue { get { return dScale[8]; } set { dScale[8] = value; } }
        public int DchY9Line { get { return dLine[8]; } set { dLine[8] = value; } }
        public int DchY9LnBor { get { return dLnBor[8]; } set { dLnBor[8] = value; } }
        public Color DchY9LnCl { get { return dLnCl[8]; } set { dLnCl[8] = value; } }
        public string DchY9LnName { get { return dLnName[8]; } set { dLnName[8] = value; } }
        public string DchY9WaveName { get { return dWaveName[8]; } set { dWaveName[8] = value; } }
        public string DchY9UnitText { get { return dUnitText[8]; } set { dUnitText[8] = value; } }
        public bool DchY9Show { get { return dShow[8]; } set { dShow[8] = value; } }
        public bool DchY9TrgEnable { get { return dTrgEnable[8]; } set { dTrgEnable[8] = value; } }
        public int DchY9WaveType { get { return dWaveType[8]; } set { dWaveType[8] = value; } }
        public int DchX9Shift { get { return dXShift[8]; } set { dXShift[8] = value; } }
        public bool DCh9Enable { get { return dEnable[8]; } set { dEnable[8] = value; } }
        public int TraceMemDg9 { get { return dMem[8]; } set { dMem[8] = value; } }
        public int TraceMemGrg9 { get { return dGrg[8]; } set { dGrg[8] = value; } }
        public float DchY10Amplitude { get { return dAmplitude[9]; } set { dAmplitude[9] = value; } }
        public int DchY10Bias { get { return dBias[9]; } set { dBias[9] = value; } }
        public float DchY10ScaleValue { get { return dScale[9]; } set { dScale[9] = value; } }
        public int DchY10Line { get { return dLine[9]; } set { dLine[9] = value; } }
        public int DchY10LnBor { get { return dLnBor[9]; } set { dLnBor[9] = value; } }
        public Color DchY10LnCl { get { return dLnCl[9]; } set { dLnCl[9] = value; } }
        public string DchY10LnName { get { return dLnName[9]; } set { dLnName[9] = value; } }
        public string DchY10WaveName { get { return dWaveName[9]; } set { dWaveName[9] = value; } }
        public string DchY10UnitText { get { return dUnitText[9]; } set { dUnitText[9] = value; } }
        public bool DchY10Show { get { return dShow[9]; } set { dShow[9] = value; } }
        public bool DchY10TrgEnable { get { return dTrgEnable[9]; } set { dTrgEnable[9] = value; } }
        public int DchY10WaveType { get { return dWaveType[9]; } set { dWaveType[9] = value; } }
        public int DchX10Shift { get { return dXShift[9]; } set { dXShift[9] = value; } }
        public bool DCh10Enable { get { return dEnable[9]; } set { dEnable[9] = value; } }
        public int TraceMemDg10 { get { return dMem[9]; } set { dMem[9] = value; } }
        public int TraceMemGrg10 { get { return dGrg[9]; } set { dGrg[9] = value; } }
        public float DchY11Amplitude { get { return dAmplitude[10]; } set { dAmplitude[10] = value; } }
        public int DchY11Bias { get { return dBias[10]; } set { dBias[10] = value; } }
        public float DchY11ScaleValue { get { return dScale[10]; } set { dScale[10] = value; } }
        public int DchY11Line { get { return dLine[10]; } set { dLine[10] = value; } }
        public int DchY11LnBor { get { return dLnBor[10]; } set { dLnBor[10] = value; } }
        public Color DchY11LnCl { get { return dLnCl[10]; } set { dLnCl[10] = value; } }
        public string DchY11LnName { get { return dLnName[10]; } set { dLnName[10] = value; } }
        public string DchY11WaveName { get { return dWaveName[10]; } set { dWaveName[10] = value; } }
        public string DchY11UnitText { get { return dUnitText[10]; } set { dUnitText[10] = value; } }
        public bool DchY11Show { get { return dShow[10]; } set { dShow[10] = value; } }
        public bool DchY11TrgEnable { get { return dTrgEnable[10]; } set { dTrgEnable[10] = value; } }
        public int DchY11WaveType { get { return dWaveType[10]; } set { dWaveType[10] = value; } }
        public int DchX11Shift { get { return dXShift[10]; } set { dXShift[10] = value; } }
        public bool DCh11Enable { get { return dEnable[10]; } set { dEnable[10] = value; } }
        public int TraceMemDg11 { get { return dMem[10]; } set { dMem[10] = value; } }
        public int TraceMemGrg11 { get { return dGrg[10]; } set { dGrg[10] = value; } }
        public float DchY12Amplitude { get { return dAmplitude[11]; } set { dAmplitude[11] = value; } }
        public int DchY12Bias { get { return dBias[11]; } set { dBias[11] = value; } }
        public float DchY12ScaleValue { get { return dScale[11]; } set { dScale[11] = value; } }
        public int DchY12Line { get { return dLine[11]; } set { dLine[11] = value; } }
        public int DchY12LnBor { get { return dLnBor[11]; } set { dLnBor[11] = value; } }
        public Color DchY12LnCl { get { return dLnCl[11]; } set { dLnCl[11] = value; } }
        public string DchY12LnName { get { return dLnName[11]; } set { dLnName[11] = value; } }
        public string DchY12WaveName { get { return dWaveName[11]; } set { dWaveName[11] = value; } }
        public string DchY12UnitText { get { return dUnitText[11]; } set { dUnitText[11] = value; } }
        public bool DchY12Show { get { return dShow[11]; } set { dShow[11] = value; } }
        public bool DchY12TrgEnable { get { return dTrgEnable[11]; } set { dTrgEnable[11] = value; } }
        public int DchY12WaveType { get { return dWaveType[11]; } set { dWaveType[11] = value; } }
        public int DchX12Shift { get { return dXShift[11]; } set { dXShift[11] = value; } }
        public bool DCh12Enable { get { return dEnable[11]; } set { dEnable[11] = value; } }
        public int TraceMemDg12 { get { return dMem[11]; } set { dMem[11] = value; } }
        public int TraceMemGrg12 { get { return dGrg[11]; } set { dGrg[11] = value; } }
        public float DchY13Amplitude { get { return dAmplitude[12]; } set { dAmplitude[12] = value; } }
        public int DchY13Bias { get { return dBias[12]; } set { dBias[12] = value; } }
        public float DchY13ScaleValue { get { return dScale[12]; } set { dScale[12] = value; } }
        public int DchY13Line { get { return dLine[12]; } set { dLine[12] = value; } }
        public int DchY13LnBor { get { return dLnBor[12]; } set { dLnBor[12] = value; } }
        public Color DchY13LnCl { get { return dLnCl[12]; } set { dLnCl[12] = value; } }
        public string DchY13LnName { get { return dLnName[12]; } set { dLnName[12] = value; } }
        public string DchY13WaveName { get { return dWaveName[12]; } set { dWaveName[12] = value; } }
        public string DchY13UnitText { get { return dUnitText[12]; } set { dUnitText[12] = value; } }
        public bool DchY13Show { get { return dShow[12]; } set { dShow[12] = value; } }
        public bool DchY13TrgEnable { get { return dTrgEnable[12]; } set { dTrgEnable[12] = value; } }
        public int DchY13WaveType { get { return dWaveType[12]; } set { dWaveType[12] = value; } }
        public int DchX13Shift { get { return dXShift[12]; } set { dXShift[12] = value; } }
        public bool DCh13Enable { get { return dEnable[12]; } set { dEnable[12] = value; } }
        public int TraceMemDg13 { get { return dMem[12]; } set { dMem[12] = value; } }
        public int TraceMemGrg13 { get { return dGrg[12]; } set { dGrg[12] = value; } }
        public float DchY14Amplitude { get { return dAmplitude[13]; } set { dAmplitude[13] = value; } }
        public int DchY14Bias { get { return dBias[13]; } set { dBias[13] = value; } }
        public float DchY14ScaleValue { get { return dScale[13]; } set { dScale[13] = value; } }
        public int DchY14Line { get { return dLine[13]; } set { dLine[13] = value; } }
        public int DchY14LnBor { get { return dLnBor[13]; } set { dLnBor[13] = value; } }
        public Color DchY14LnCl { get { return dLnCl[13]; } set { dLnCl[13] = value; } }
        public string DchY14LnName { get { return dLnName[13]; } set { dLnName[13] = value; } }
        public string DchY14WaveName { get { return dWaveName[13]; } set { dWaveName[13] = value; } }
        public string DchY14UnitText { get { return dUnitText[13]; } set { dUnitText[13] = value; } }
        public bool DchY14Show { get { return dShow[13]; } set { dShow[13] = value; } }
        public bool DchY14TrgEnable { get { return dTrgEnable[13]; } set { dTrgEnable[13] = value; } }
        public int DchY14WaveType { get { return dWaveType[13]; } set { dWaveType[13] = value; } }
        public int DchX14Shift { get { return dXShift[13]; } set { dXShift[13] = value; } }
        public bool DCh14Enable { get { return dEnable[13]; } set { dEnable[13] = value; } }
        public int TraceMemDg14 { get { return dMem[13]; } set { dMem[13] = value; } }
        public int TraceMemGrg14 { get { return dGrg[13]; } set { dGrg[13] = value; } }
        public float DchY15Amplitude { get { return dAmplitude[14]; } set { dAmplitude[14] = value; } }
        public int DchY15Bias { get { return dBias[14]; } set { dBias[14] = value; } }
        public float DchY15ScaleValue { get { return dScale[14]; } set { dScale[14] = value; } }
        public int DchY15Line { get { return dLine[14]; } set { dLine[14] = value; } }
        public int DchY15LnBor { get { return dLnBor[14]; } set { dLnBor[14] = value; } }
        public Color DchY15LnCl { get { return dLnCl[14]; } set { dLnCl[14] = value; } }
        public string DchY15LnName { get { return dLnName[14]; } set { dLnName[14] = value; } }
        public string DchY15WaveName { get { return dWaveName[14]; } set { dWaveName[14] = value; } }
        public string DchY15UnitText { get { return dUnitText[14]; } set { dUnitText[14] = value; } }
        public bool DchY15Show { get { return dShow[14]; } set { dShow[14] = value; } }
        public bool DchY15TrgEnable { get { return dTrgEnable[14]; } set { dTrgEnable[14] = value; } }
        public int DchY15WaveType { get { return dWaveType[14]; } set { dWaveType[14] = value; } }
        public int DchX15Shift { get { return dXShift[14]; } set { dXShift[14] = value; } }
        public bool DCh15Enable { get { return dEnable[14]; } set { dEnable[14] = value; } }
        public int TraceMemDg15 { get { return dMem[14]; } set { dMem[14] = value; } }
        public int TraceMemGrg15 { get { return dGrg[14]; } set { dGrg[14] = value; } }
        public float DchY16Amplitude { get { return dAmplitude[15]; } set { dAmplitude[15] = value; } }
        public int DchY16Bias { get { return dBias[15]; } set { dBias[15] = value; } }
        public float DchY16ScaleValue { get { return dScale[15]; } set { dScale[15] = value; } }
        public int DchY16Line { get { return dLine[15]; } set { dLine[15] = value; } }
        public int DchY16LnBor { get { return dLnBor[15]; } set { dLnBor[15] = value; } }
        public Color DchY16LnCl { get { return dLnCl[15]; } set { dLnCl[15] = value; } }
        public string DchY16LnName { get { return dLnName[15]; } set { dLnName[15] = value; } }
        public string DchY16WaveName { get { return dWaveName[15]; } set { dWaveName[15] = value; } }
        public string DchY16UnitText { get { return dUnitText[15]; } set { dUnitText[15] = value; } }
        public bool DchY16Show { get { return dShow[15]; } set { dShow[15] = value; } }
        public bool DchY16TrgEnable { get { return dTrgEnable[15]; } set { dTrgEnable[15] = value; } }
        public int DchY16WaveType { get { return dWaveType[15]; } set { dWaveType[15] = value; } }
        public int DchX16Shift { get { return dXShift[15]; } set { dXShift[15] = value; } }
        public bool DCh16Enable { get { return dEnable[15]; } set { dEnable[15] = value; } }
        public int TraceMemDg16 { get { return dMem[15]; } set { dMem[15] = value; } }
        public int TraceMemGrg16 { get { return dGrg[15]; } set { dGrg[15] = value; } }
        public float AxisY1NScale { get { return -AxisScale(0); } }
        public float AxisY1PScale { get { return AxisScale(0); } }
        public float AxisY2NScale { get { return -AxisScale(1); } }
        public float AxisY2PScale { get { return AxisScale(1); } }
        public float AxisY3NScale { get { return -AxisScale(2); } }
        public float AxisY3PScale { get { return AxisScale(2); } }
        public float AxisY4NScale { get { return -AxisScale(3); } }
        public float AxisY4PScale { get { return AxisScale(3); } }
    }
}
