// Stand-in for PowerShell's pipeline processor and command runtime (MshCommandRuntime): runs the
// commands of one pipeline, hands each object written to the next command or to the console, applies
// -Verbose, -Debug, -ErrorAction and -WarningAction, answers ShouldContinue from the console, and keeps
// the first terminating error. Ctrl+C stops the pipeline.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;

namespace PowerShellHost
{
    internal class Pipeline
    {
        private readonly List<CommandProcessor> commands = new List<CommandProcessor>();
        private ErrorRecord terminatingError;
        private CommandProcessor terminatingCommand;

        public Pipeline(ConsoleUI ui)
        {
            UI = ui;
        }

        public ConsoleUI UI { get; private set; }

        public bool Stopped { get; private set; }

        public bool HadErrors { get; set; }

        public void Add(CommandProcessor command)
        {
            if (commands.Count > 0)
            {
                commands[commands.Count - 1].Downstream = command;
            }
            command.IsFirst = commands.Count == 0;
            commands.Add(command);
        }

        public int PositionOf(CommandProcessor command)
        {
            return commands.IndexOf(command) + 1;
        }

        /// <summary>Keeps the first terminating error and stops the pipeline.</summary>
        public void SetTerminatingError(ErrorRecord record, CommandProcessor command)
        {
            if (terminatingError == null)
            {
                terminatingError = record;
                terminatingCommand = command;
            }
            Stopped = true;
        }

        /// <summary>Runs the pipeline; false when it reported an error.</summary>
        public bool Invoke()
        {
            ConsoleCancelEventHandler cancel = (sender, e) =>
            {
                e.Cancel = true;
                Stopped = true;
                foreach (CommandProcessor command in commands)
                {
                    command.Stop();
                }
            };
            Console.CancelKeyPress += cancel;
            try
            {
                foreach (CommandProcessor command in commands)
                {
                    command.Begin();
                }
                commands[0].ProcessWithoutInput();
                foreach (CommandProcessor command in commands)
                {
                    command.End();
                }
            }
            catch (PipelineStoppedException)
            {
                if (terminatingError == null)
                {
                    UI.WriteErrorRecord(new ErrorRecord(new PipelineStoppedException(), "PipelineStopped", ErrorCategory.OperationStopped, null), null);
                    return false;
                }
            }
            finally
            {
                Console.CancelKeyPress -= cancel;
            }
            if (terminatingError != null)
            {
                UI.WriteErrorRecord(terminatingError, terminatingCommand.Name, terminatingCommand.CommandType);
                return false;
            }
            return !HadErrors;
        }
    }

    /// <summary>The runtime of one command: where its output, messages and questions go.</summary>
    internal class CommandRuntime : ICommandRuntime
    {
        private readonly CommandProcessor command;
        private readonly Pipeline pipeline;

        public CommandRuntime(CommandProcessor command, Pipeline pipeline)
        {
            this.command = command;
            this.pipeline = pipeline;
        }

        public void WriteObject(object sendToPipeline)
        {
            ThrowIfStopping();
            if (command.Downstream != null)
            {
                command.Downstream.ProcessInput(sendToPipeline);
            }
            else
            {
                pipeline.UI.WriteOutput(sendToPipeline);
            }
        }

        public void WriteObject(object sendToPipeline, bool enumerateCollection)
        {
            if (enumerateCollection && sendToPipeline is IEnumerable && !(sendToPipeline is string) && !(sendToPipeline is IDictionary))
            {
                foreach (object item in (IEnumerable)sendToPipeline)
                {
                    WriteObject(item);
                }
            }
            else
            {
                WriteObject(sendToPipeline);
            }
        }

        public void WriteError(ErrorRecord errorRecord)
        {
            ThrowIfStopping();
            ActionPreference preference = command.Common("ErrorAction", ActionPreference.Continue);
            if (preference == ActionPreference.Stop)
            {
                ThrowTerminatingError(errorRecord);
            }
            if (preference != ActionPreference.Ignore)
            {
                pipeline.HadErrors = true;
            }
            // Inquire is handled like Continue here, so the error is written and nobody is asked.
            // PowerShell prompts before continuing.
            if (preference == ActionPreference.Continue || preference == ActionPreference.Inquire)
            {
                pipeline.UI.WriteErrorRecord(errorRecord, command.Name, command.CommandType);
            }
        }

        public void WriteWarning(string text)
        {
            ThrowIfStopping();
            ActionPreference preference = command.Common("WarningAction", ActionPreference.Continue);
            // With Inquire the warning is only written here, where PowerShell would prompt first.
            if (preference == ActionPreference.Continue || preference == ActionPreference.Inquire || preference == ActionPreference.Stop)
            {
                pipeline.UI.WriteWarning(text);
            }
            if (preference == ActionPreference.Stop)
            {
                ThrowTerminatingError(new ErrorRecord(new RuntimeException(
                    "The running command stopped because the preference variable \"WarningPreference\" or common parameter is set to Stop: " + text),
                    "ActionPreferenceStop", ErrorCategory.OperationStopped, null));
            }
        }

        public void WriteVerbose(string text)
        {
            ThrowIfStopping();
            // Only the -Verbose switch counts in this stub. Unlike PowerShell, no
            // $VerbosePreference variable is consulted.
            if (command.Common("Verbose", new SwitchParameter(false)).IsPresent)
            {
                pipeline.UI.WriteVerbose(text);
            }
        }

        public void WriteDebug(string text)
        {
            ThrowIfStopping();
            // Only the -Debug switch counts here, and no $DebugPreference variable is read.
            if (command.Common("Debug", new SwitchParameter(false)).IsPresent)
            {
                pipeline.UI.WriteDebug(text);
            }
        }

        public bool ShouldContinue(string query, string caption)
        {
            ThrowIfStopping();
            return pipeline.UI.Ask(caption, query);
        }

        public void ThrowTerminatingError(ErrorRecord errorRecord)
        {
            pipeline.SetTerminatingError(errorRecord, command);
            throw new PipelineStoppedException();
        }

        private void ThrowIfStopping()
        {
            if (pipeline.Stopped)
            {
                throw new PipelineStoppedException();
            }
        }
    }
}
