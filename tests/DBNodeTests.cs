/*
 * Builds a small configuration tree and passes it through the compressed byte form kept by
 * Configuration. It then walks the rebuilt tree with a visitor that logs each record and refset as
 * it is entered and left.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Xunit;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

public class DBNodeTests
{
    /// <summary>
    /// Records log their SetName and refsets their Name, with + on entry and - on exit, so the list
    /// shows the nesting order.
    /// </summary>
    private sealed class TraceVisitor : IDBNodeVisitor
    {
        public List<string> Trace { get; } = new List<string>();
        public void VisitRecord_Begin(Record record) => Trace.Add("+" + record.SetName);
        public void VisitRecord_End(Record record) => Trace.Add("-" + record.SetName);
        public void VisitRefSet_Begin(RefSet refSet) => Trace.Add("+" + refSet.Name);
        public void VisitRefSet_End(RefSet refSet) => Trace.Add("-" + refSet.Name);
    }

    // A configuration travels and is stored as the compressed bytes of its node tree: the tree
    // read back from them has the same records, refsets and field values, in the same order.
    [Fact]
    public void ConfigurationTreeReadBackFromItsBytesIsVisitedInOrder()
    {
        var channel = new Record { Name = "Channel", SetName = "TrboServer:Channel", UUID = "2b7c1f3e-0000-4000-8000-000000000001" };
        channel.AddChild(new DBField { Name = "Alias", Value = "Ch 1" });
        var channels = new RefSet { Name = "Channels" };
        channels.AddChild(channel);
        var top = new Record { Name = "Config", SetName = "TrboServer:Configs", UUID = "2b7c1f3e-0000-4000-8000-000000000002" };
        top.AddChild(channels);
        var root = new DBNode("Configs");
        root.AddChild(top);

        // The inner Configuration turns the tree into bytes, and the outer one rebuilds a tree
        // from them; only the bytes pass between the two.
        var loaded = new Configuration { DBNodeCmpBytes = new Configuration { DBNode = root }.DBNodeCmpBytes };

        var visitor = new TraceVisitor();
        loaded.DBNode.Accept(visitor);
        // The root DBNode itself is not logged, because the visitor only has methods for records
        // and refsets.
        Assert.Equal(new[] { "+TrboServer:Configs", "+Channels", "+TrboServer:Channel", "-TrboServer:Channel", "-Channels", "-TrboServer:Configs" }, visitor.Trace);
        // The path goes root, Config record, Channels refset, Channel record, taking the first
        // child at each of the three levels.
        var readChannel = (Record)loaded.DBNode.ChildNodesList[0].ChildNodesList[0].ChildNodesList[0];
        Assert.Equal("Ch 1", ((DBField)readChannel.GetChild("Alias")).Value);
    }
}
