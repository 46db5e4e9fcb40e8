<%@ WebService Language="C#" CodeBehind="VirtualRoomDemoService.cs" Class="VirtualTutoringRoomWebApps.VirtualRoomService" %>
