/*
 * Describes a weighing machine in JSON: code, full and short labels, nested weighing system
 * settings, whether it is the default target on transfers, an active flag, display order and
 * creation and modification traces.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Entities;

public class WeighingMachineInfo
{
	[JsonPropertyName("code")]
	public string Code { get; set; }

	[JsonPropertyName("libelle")]
	public string Label { get; set; }

	[JsonPropertyName("libelleReduit")]
	public string ShortLabel { get; set; }

	[JsonPropertyName("pesee")]
	public WeighingSystemInformations WeighingInformations { get; set; }

	[JsonPropertyName("defautPourTransfert")]
	public bool DefaultTargetOnTransfer { get; set; }

	[JsonPropertyName("actif")]
	public bool ActiveData { get; set; }

	/// <summary>
	/// Order is a long here, whereas ThirdInfo and DeliveryReceptionInfo use uint, so a negative
	/// ordre deserializes without error.
	/// </summary>
	[JsonPropertyName("ordre")]
	public long Order { get; set; }

	[JsonPropertyName("traceCreation")]
	public string CreationTrace { get; set; }

	[JsonPropertyName("traceModification")]
	public string ModificationTrace { get; set; }
}

/// <summary>
/// Weighing system details nested under pesee: the system, the palette scan mode and the scan
/// device under the key materialScan.
/// </summary>
public class WeighingSystemInformations
{
	[JsonPropertyName("systeme")]
	public string WeighingSystem { get; set; }

	[JsonPropertyName("modeScanPalette")]
	public PaletteScanMode PaletteScanMode { get; set; }

	[JsonPropertyName("materialScan")]
	public string ScanDevice { get; set; }
}
