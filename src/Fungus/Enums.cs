/*
 * Enumerations shared by Fungus commands: portrait and stage display actions, facing and offset
 * choices, comparison operators and variable scope.
 */
using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Visibility of a stage portrait.
    /// </summary>
    public enum DisplayType
    {
        /// <summary>
        /// None is the first member, so it is the value 0 and the default of any field of this
        /// type.
        /// </summary>
        None,
        Show,
        Hide,
        Replace,
		MoveToFront,
    }

    /// <summary>
    /// Visibility of a character.
    /// </summary>
    public enum StageDisplayType
    {
        /// <summary>
        /// Besides showing, hiding and reordering, a stage action may also change dimming.
        /// </summary>
        None,
        Show,
        Hide,
        Swap,
		MoveToFront,
        UndimAllPortraits,
        DimNonSpeakingPortraits
    }

    public enum FacingDirection
    {
        None,
        Left,
        Right
    }

    public enum PositionOffset
    {
        None,
        OffsetLeft,
        OffsetRight
    }

    public enum CompareOperator
    {
        Equals,
        NotEquals,
        LessThan,
        GreaterThan,
        LessThanOrEquals,
        GreaterThanOrEquals
    }

    public enum VariableScope
    {
        Private,
        Public
    }
}
