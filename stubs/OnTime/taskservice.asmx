<%@ WebService Language="C#" Class="OnTimeStub.TaskService" %>
