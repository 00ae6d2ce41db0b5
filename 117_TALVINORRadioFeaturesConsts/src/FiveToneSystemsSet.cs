/*
 * Holds the string constants of one set, all with values starting S5SS_: four general members,
 * then per-tone encoder and decoder members for two tones.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class FiveToneSystemsSet
{
    public const string SystemName = "S5SS_SYSALIAS";
    public const string SignalingSystem = "S5SS_SIGSTD";
    public const string GroupTone = "S5SS_GRPTONE";
    public const string RepeatTone = "S5SS_RPTTONE";
    /// <summary>
    /// For each encoder tone, the bare member holds the FREQ value and the suffixed member the DUR
    /// value.
    /// </summary>
    public const string Tone1 = "S5SS_ENCSGLTONE1FREQ";
    public const string Tone1_S5SS_ENCSGLTONE1DUR = "S5SS_ENCSGLTONE1DUR";
    public const string Tone2 = "S5SS_ENCSGLTONE2FREQ";
    public const string Tone2_S5SS_ENCSGLTONE2DUR = "S5SS_ENCSGLTONE2DUR";
    /// <summary>
    /// Each decoder tone has four members in order: EN, FREQ, MINDUR and MAXDUR.
    /// </summary>
    public const string Tone1_S5SS_DECSGLTONE1EN = "S5SS_DECSGLTONE1EN";
    public const string Tone1_S5SS_DECSGLTONE1FREQ = "S5SS_DECSGLTONE1FREQ";
    public const string Tone1_S5SS_DECSGLTONE1MINDUR = "S5SS_DECSGLTONE1MINDUR";
    public const string Tone1_S5SS_DECSGLTONE1MAXDUR = "S5SS_DECSGLTONE1MAXDUR";
    public const string Tone2_S5SS_DECSGLTONE2EN = "S5SS_DECSGLTONE2EN";
    public const string Tone2_S5SS_DECSGLTONE2FREQ = "S5SS_DECSGLTONE2FREQ";
    public const string Tone2_S5SS_DECSGLTONE2MINDUR = "S5SS_DECSGLTONE2MINDUR";
    public const string Tone2_S5SS_DECSGLTONE2MAXDUR = "S5SS_DECSGLTONE2MAXDUR";
}
