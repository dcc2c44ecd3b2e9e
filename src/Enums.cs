/*
 * Serializable enums naming twenty levels and the modes of two sliders; each value's number
 * follows declaration order from zero.
 */
using UnityEngine;
using System;



[Serializable]
public enum LEVEL
{
    ONE, TWO, THREE, FOUR, FIVE, SIX, SEVEN, EIGHT, NINE, TEN, ELEVEN, TWELVE, THIRTEEN, FOURTEEN, FIFTEEN, SIXTEEN, SEVENTEEN,
    EIGHTEEN, NINETEEN, TWENTY
};

[Serializable]
public enum SLIDER_MODE
{
    ONE, TWO, THREE, FOUR
};
[Serializable]
public enum LEVEL_SLIDER_MODE
{
    ONE, TWO, THREE
};
