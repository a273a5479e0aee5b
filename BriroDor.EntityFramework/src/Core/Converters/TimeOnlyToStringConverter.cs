/*
 * Stores TimeOnly values as text through MappingTools and parses them back into a non-nullable
 * TimeOnly.
 */
using System;
using System.Linq.Expressions;
using Id.Common.Mapping;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace BriroDor.EntityFramework.Core.Converters;

public class TimeOnlyToStringConverter : ValueConverter<TimeOnly, string>
{
	public TimeOnlyToStringConverter() : this(null)
	{
	}

	/// <summary>
	/// If StringToTimeOnly yields null on read, .Value throws InvalidOperationException.
	/// </summary>
	public TimeOnlyToStringConverter(ConverterMappingHints mappingHints) : base(v => MappingTools.ToTimeString(v), v => MappingTools.StringToTimeOnly(v).Value, mappingHints)
	{
	}
}
