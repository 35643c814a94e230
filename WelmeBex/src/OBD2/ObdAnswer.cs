using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WelmeBex.OBD2
{
	/// <summary>
	/// An ECU that answers requests: the header it answers with, or its place among the answers.
	/// </summary>
	public class EcuId : IEquatable<EcuId>
	{
		public EcuId(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }

		public bool Equals(EcuId other) => other != null && other.Id == Id;
		public override bool Equals(object obj) => Equals(obj as EcuId);
		public override int GetHashCode() => Id.GetHashCode();
		public override string ToString() => "ECU " + Id;
	}

	public class SelectedECUEventArgs : EventArgs
	{
		public SelectedECUEventArgs(string descriptionOfModule, EcuId[] availableECUs)
		{
			DescriptionOfModule = descriptionOfModule;
			AvailableECUs = availableECUs;
		}

		public string DescriptionOfModule { get; private set; }
		public EcuId[] AvailableECUs { get; private set; }
		public EcuId SelectedECU { get; set; }
	}

	/// <summary>
	/// One line of an adapter's answer: the ECU it came from and its bytes.
	/// </summary>
	public class ObdAnswerLine
	{
		public ObdAnswerLine(EcuId ecu, byte[] bytes)
		{
			Ecu = ecu;
			Bytes = bytes;
		}

		public EcuId Ecu { get; private set; }
		public byte[] Bytes { get; private set; }
	}

	/// <summary>
	/// Reads an ELM327 answer. A line that starts with a three-digit CAN header names its ECU (the
	/// length byte after it is dropped); other lines are numbered in order. A segment number ("0:",
	/// the CAN form without headers) is dropped.
	/// </summary>
	public static class ObdAnswer
	{
		private static readonly string[] Errors = { "NO DATA", "?", "UNABLE TO CONNECT", "CAN ERROR", "BUS ERROR", "BUS INIT: ...ERROR", "STOPPED", "ERROR" };

		public static List<ObdAnswerLine> Parse(string answer)
		{
			var lines = answer.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("SEARCHING")).ToList();
			var error = lines.FirstOrDefault(l => Errors.Any(e => l.StartsWith(e)));
			if (error != null) throw new ObdAnswerException(error);
			var result = new List<ObdAnswerLine>();
			foreach (var line in lines)
			{
				var tokens = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
				if (tokens.Count > 0 && tokens[0].EndsWith(":")) tokens.RemoveAt(0);
				var ecu = new EcuId((result.Count + 1).ToString(CultureInfo.InvariantCulture));
				if (tokens.Count > 2 && tokens[0].Length == 3)
				{
					ecu = new EcuId(tokens[0]);
					tokens.RemoveRange(0, 2);
				}
				result.Add(new ObdAnswerLine(ecu, tokens.Select(t => byte.Parse(t, NumberStyles.HexNumber)).ToArray()));
			}
			return result;
		}
	}

	/// <summary>
	/// The adapter answered with an error (NO DATA, ?, ...) instead of data.
	/// </summary>
	public class ObdAnswerException : Exception
	{
		public ObdAnswerException(string answer) : base("The adapter answered " + answer + ".")
		{
			Answer = answer;
		}

		public string Answer { get; private set; }
	}
}
