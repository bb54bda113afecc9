// The console of the phone platform's stand-in: prints lines, and hands typed lines to pending questions.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;

namespace Chat.Host
{
    public class Terminal
    {
        private readonly TextWriter _out;
        /// <summary>
        /// Questions are answered in the order asked, one typed line each.
        /// </summary>
        private readonly ConcurrentQueue<TaskCompletionSource<string>> _questions = new ConcurrentQueue<TaskCompletionSource<string>>();

        public Terminal(TextWriter output)
        {
            // Synchronized so lines written from several threads don't interleave.
            _out = TextWriter.Synchronized(output);
        }

        public event Action<string> LineWritten;

        public void WriteLine(string line)
        {
            _out.WriteLine(line);
            _out.Flush();
            LineWritten?.Invoke(line);
        }

        // The next typed line answers the question.
        public Task<string> AskAsync(string question)
        {
            // Continuations run asynchronously, so the awaiting code doesn't run inside TryAnswer
            // on the line reader's thread.
            var answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
            // Queued before the question prints, so an answer typed right away finds it.
            _questions.Enqueue(answer);
            WriteLine(question);
            return answer.Task;
        }

        public bool TryAnswer(string line)
        {
            TaskCompletionSource<string> question;
            // False when no question waits, leaving the line to the caller.
            if (!_questions.TryDequeue(out question))
                return false;
            question.SetResult(line);
            return true;
        }
    }
}
