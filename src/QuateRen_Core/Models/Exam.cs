/*
 * Holds the root of an exam: its identity and machine-binding fields, its Sections names and its
 * ChildExams, each of which holds questions. Clone copies the whole tree by serializing it to
 * memory in binary and reading it back, so every type reachable from an Exam must carry
 * [Serializable].
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace QuateRen_Core.Models
{
    [Serializable]
    public class Exam
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string FileVersion { get; set; }
        public string ExamType { get; set; }
        public int PassingScore { get; set; }
        public int TimeLimit { get; set; }
        public bool IsShowDescription { get; set; }
        public string Description { get; set; } = "";
        public List<string> Sections { get; set; } = new List<string>();
        public List<ChildExam> ChildExams { get; set; } = new List<ChildExam>();
        public string Created { get; set; }
        public string Modified { get; set; }
        public string MAC { get; set; }
        public string SerialDisk { get; set; }
        public bool UsePassword { get; set; }
        public string Password { get; set; }

        public object Clone()
        {
            return DeepCopy.Of(this);
        }
    }

    /// <summary>
    /// Returns a plain object that the caller casts back; the copy shares no references with the
    /// source.
    /// </summary>
    internal static class DeepCopy
    {
        public static object Of(object source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                // Rewinds the stream after writing, because Deserialize reads from the current
                // position, which would otherwise be the end.
                stream.Position = 0;
                return formatter.Deserialize(stream);
            }
        }
    }
}
