using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using BeldaLor;
using ObdeTro;
using Xunit;

namespace Suite.Tests
{
    public class SharedTests
    {
        static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void GlobalEntityId_FindsStatesByIdAndByEntityName_AfterTheWire()
        {
            var states = new Dictionary<GlobalEntityId, int>
            {
                [GlobalEntityId.fromEnum(GlobalEntityEnum.COND_L_OVERHEAT)] = 1,
                [GlobalEntityId.fromId(771)] = 2,
            };

            Assert.Equal(1, states[GlobalEntityId.fromId((int)GlobalEntityEnum.COND_L_OVERHEAT)]);
            Assert.Equal(2, states[RoundTrip(GlobalEntityId.fromId(771))]);
            Assert.False(states.ContainsKey(GlobalEntityId.fromId(772)));
        }

        [Fact]
        public void Zentenor429_BitsAreOneBasedAndOnlyForDiscreteFlags()
        {
            var discrete = new Zentenor429.DataStruct(0, Zentenor429.DataFlags.NO);
            discrete.SetBit(1);
            discrete.SetBit(4);
            Assert.Equal(9, discrete.Value);
            Assert.True(discrete.HasBit(4));
            Assert.False(discrete.HasBit(2));

            var warning = new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW);
            warning.SetBit(1);
            Assert.Equal(0, warning.Value);
            Assert.False(new Zentenor429.DataStruct(1, Zentenor429.DataFlags.FW).HasBit(1));
        }

        [Fact]
        public void Zentenor429_LabelsAreWrittenOncePerBusAndReadBack()
        {
            var kind = Zentenor429.EquipmentListEnum.AirborneDme;
            Zentenor429.WriteLabel(kind, 90, 2, Zentenor429.DataLabelsEnum.NAV_DME, () => new Zentenor429.DataStruct(12.5, Zentenor429.DataFlags.NO));

            var value = Zentenor429.GetLabelReader(kind, 90, 2, Zentenor429.DataLabelsEnum.NAV_DME)();
            Assert.Equal(12.5, value.Value);
            Assert.Throws<Exception>(() => Zentenor429.WriteLabel(kind, 90, 2, Zentenor429.DataLabelsEnum.NAV_DME, () => default(Zentenor429.DataStruct)));
            Assert.Throws<Exception>(() => Zentenor429.GetLabelReader(kind, 90, 3, Zentenor429.DataLabelsEnum.NAV_DME));
            Assert.Throws<Exception>(() => Zentenor429.FindEquipment(kind, 90).GetBus(2).GetLabelValue(6));
            Assert.Null(Zentenor429.FindEquipment(kind, 90).GetBus(2).GetLabelValue(Zentenor429.DataLabelsEnum.NAV_ILS_GS));
        }

        [Fact]
        public void Zentenor429_WordsTravelInRemoteDataWithValueAndFlag()
        {
            var data = new BeldaLor.RemoteData
            {
                zentenor429Data = new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]>
                {
                    [Zentenor429.DataLabelsEnum.RadioAltitude] = new[] { new Zentenor429.DataStruct(250, Zentenor429.DataFlags.NCD, () => false) },
                },
            };

            var word = RoundTrip(data).zentenor429Data[Zentenor429.DataLabelsEnum.RadioAltitude][0];

            Assert.Equal(250, word.Value);
            Assert.True(word.IsFlagNcd());
            Assert.True(word.IsValueAvailable);
        }

        [Fact]
        public void RemoteData_PrimaryValuesSurviveTheWire_AndMissingOrEmptyReadAsAbsent()
        {
            var sent = new ObdeTro.RemoteData(new[] { 1 },
                new Dictionary<string, double[]> { ["ias"] = new[] { 250.5 }, ["empty"] = new double[0] },
                new Dictionary<string, bool[]> { ["gear"] = new[] { true } },
                new Dictionary<string, string[]> { ["fmc"] = new[] { "LNAV" } },
                new[] { NavModeEnum.LNAV }, new EFIS[0], null);

            var data = RoundTrip(sent);

            Assert.Equal(250.5, data.getDouble("ias"));
            Assert.Null(data.getDouble("empty"));
            Assert.Null(data.getDouble("missing"));
            Assert.Equal(0, data.getDoubleOrZero("missing"));
            Assert.True(data.getBool("gear"));
            Assert.False(data.getBool("missing"));
            Assert.Equal("LNAV", data.getString("fmc"));
            Assert.Equal(new[] { NavModeEnum.LNAV }, data.getNavModes());
        }

        [Fact]
        public void Metar_ReadsPatchesBelowMinimumVisibilityAndMetricGustsAsReported()
        {
            var metar = new GalveVio.Weather.Observation("KXYZ 121853Z 27010G20MPS M1/4SM BCFG OVC002 05/04 A2992", false);

            Assert.Equal(19, metar.SurfaceWind.SpeedKts);
            Assert.Equal(39, metar.SurfaceWind.Gusting);
            Assert.Equal(402, Assert.Single(metar.Visibilities).Meters);
            var fog = Assert.Single(metar.Conditions);
            Assert.Equal(GalveVio.Weather.Condition.DescriptorEnum.Patches, fog.Descriptor);
            Assert.Equal(GalveVio.Weather.Condition.ConditionEnum.Fog, fog.ConditionInfo);
            Assert.Equal(200, Assert.Single(metar.SkyConditions).Altitude);
        }
    }
}
