/*
 * Commands whose parameters are sent as text: the bits-level parameters are converted to a
 * ParametersTextT record and written, then the text response is read as a success flag, a waiting
 * flag and a result body. CommandReDateTimeAndHint fixes the result to a DateTimeAndHint built
 * from the whole remaining response.
 */
using System;
using System.IO;
using Migrant.BitsConverter.Converters;

namespace Migrant.Blocks.Base
{
    public abstract class Command<
        ParametersBitsT,
        ParametersTextT,
        ReturnValueBitsT>
        : CommandParser<ParametersBitsT, ReturnValueBitsT>
        where ParametersTextT : class, new()
        where ReturnValueBitsT : class
    {
        protected abstract ParametersTextT Convert(ParametersBitsT parameters);
        protected abstract ReturnValueBitsT GetResult(TextReader reader);

        #region Overriden
        /// <exception cref="RespondErrorException">Respond头为0</exception>
        protected override ReturnValueBitsT Invoke(ICommandInvoke task, ParametersBitsT parameters)
        {
            using (TextReader reader = task.ExcuteWithResult<ParametersBitsT>(this, parameters, this.Begin))
            {
                // Both flags must be read in this order before the body; on failure the rest of
                // the response becomes the exception message.
                var success = GetOneBoolean(reader);
                this.Waitting = GetOneBoolean(reader);
                if (!success)
                    throw new RespondErrorException(GetAll(reader));
                return GetResult(reader);
            }
        }
        #endregion

        /// <summary>
        /// Passed to the task together with the parameters: they go through Convert and are written
        /// as a single text record.
        /// </summary>
        protected virtual void Begin(ParametersBitsT parameter, TextWriter writer)
        {
            Parse(Convert(parameter), writer);
        }
    }

    public abstract class CommandReDateTimeAndHint<
        ParametersBitsT,

        ParametersTextT>
        : Command<ParametersBitsT, ParametersTextT, DateTimeAndHint>
        where ParametersTextT : class, new()
    {
        protected override DateTimeAndHint GetResult(TextReader reader)
        {
            return new DateTimeAndHint(GetAll(reader));
        }
    }
}
